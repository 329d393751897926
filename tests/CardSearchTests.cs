using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WDMSample.Tests
{
    public class CardSearchTests : FormTest
    {
        [Fact]
        public void StartListsTheCardsAndLoadsCardZero()
        {
            Show(CosCard, WatchdogCard);

            Assert.Equal(new Object[] { "PCI-DIO-48S Parallel Digital I/O Card", "Watchdog card" }, Find<ComboBox>("comboBoxCard").Items.Cast<Object>());
            Assert.StartsWith(CosText, TextOf("textBoxMessage"));
            Assert.True(Find<GroupBox>("groupBoxCOS").Enabled);
            Assert.False(Find<GroupBox>("groupBoxWDG").Enabled);
        }
    }
}
