using System;
using System.Windows.Forms;
using Xunit;

namespace WDMSample.Tests
{
    public class IrqTests : FormTest
    {
        [Fact]
        public void AbortEndsTheSelectedCardsWait()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;
            Click("btnDetectGeneric");
            Until(() => false, 300);

            Click("btnAbort");

            Assert.True(Until(() => TextOf("textBoxMessage") == "IRQ request aborted.\r\n"), TextOf("textBoxMessage"));
        }
    }
}
