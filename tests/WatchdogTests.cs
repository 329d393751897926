using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace WDMSample.Tests
{
    public class WatchdogTests : FormTest
    {
        // The pet lines end with the platform's new line, the others with \r\n.
        private static readonly String Pet = Environment.NewLine;

        private Int32 Count(String line)
        {
            return Regex.Matches(TextOf("textBoxMessage"), Regex.Escape(line)).Count;
        }

        [Fact]
        public void TimingPetsThreeTimesThenTimesOutAndCancelStopsIt()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;

            Click("btnTestWDGTiming");
            Assert.True(Until(() => Count("Petting watchdog") > 0));
            Click("btnCancelWDGTiming");
            Until(() => false, 1500);
            Assert.EndsWith("Petting watchdog, pet 1 of 3..." + Pet + "Watchdog timing cancelled.\r\n", TextOf("textBoxMessage"));

            Find<TextBox>("textBoxMessage").Text = "";
            Click("btnTestWDGTiming");
            Assert.True(Until(() => Count("Watchdog timed out.") > 0, 8000), TextOf("textBoxMessage"));
            Until(() => false, 500);
            Assert.Equal("Watchdog timing started...\r\n" +
                "Petting watchdog, pet 1 of 3..." + Pet + "Petting watchdog, pet 2 of 3..." + Pet + "Petting watchdog, pet 3 of 3..." + Pet +
                "Waiting for timeout...\r\nWatchdog timed out.\r\n", TextOf("textBoxMessage"));
        }
    }
}
