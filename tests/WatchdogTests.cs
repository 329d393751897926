/*
 * Drives the watchdog group of Form1 with card 1, device ID 22C0, selected. Calls to the stub are
 * checked through the lines it prints. The card's temperature and status fields are checked
 * through the labels, the reboot through the message box, and the timing test through the lines it
 * adds to the message text.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace WDMSample.Tests
{
    public class WatchdogTests : FormTest
    {
        // The pet lines and the stand-in's output end with the platform's new line.
        private static readonly String Pet = Environment.NewLine;

        private Int32 Count(String line)
        {
            // Escaped so that dots in the searched text match only dots.
            return Regex.Matches(TextOf("textBoxMessage"), Regex.Escape(line)).Count;
        }

        [Fact]
        public void HandleIrqSendsTheChosenAction()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;
            System.IO.TextWriter console = Console.Out;
            System.IO.StringWriter output = new System.IO.StringWriter();
            // The stub prints each call to Console.Out, which is put back in the finally so later
            // tests print to the console again.
            Console.SetOut(output);
            try
            {
                Find<RadioButton>("radioMostlySoft").Checked = true;
                Click("btnHandleWDGIRQ");
                Find<RadioButton>("radioDoNotRestart").Checked = true;
                Find<CheckBox>("checkBoxDisableWDGTimer").Checked = false;
                Click("btnHandleWDGIRQ");
            }
            finally
            {
                Console.SetOut(console);
            }
            // Exactly two calls, with action 5 for the first choice and 0 for the second; no other
            // stub call may print in between.
            Assert.Equal("AIOWDM.WDGHandleIRQ(1, 5)" + Pet + "AIOWDM.WDGHandleIRQ(1, 0)" + Pet, output.ToString());
        }

        [Fact]
        public void ReadTemperatureAndStatusShowTheCardsValues()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;

            Click("btnReadTemp");
            Click("btnReadStatus");

            // 23.5 from the cards file shows with two decimals, and 1F is the status byte as hex.
            Assert.Equal("23.50", TextOf("labelTemperature"));
            Assert.Equal("1F", TextOf("labelStatus"));
        }

        [Fact]
        public void RebootAsksFirstAndRebootsOnYes()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;
            String text = TextOf("textBoxMessage");

            Answer("No");
            Click("btnReboot");
            Assert.Equal(text, TextOf("textBoxMessage"));

            var captions = Answer("Yes");
            Click("btnReboot");
            Assert.Equal(new[] { "        Emergency Reboot !!! " }, captions);
            Assert.Equal(text + "Rebooting...\r\n", TextOf("textBoxMessage"));
        }

        [Fact]
        public void TimingPetsThreeTimesThenTimesOutAndCancelStopsIt()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;

            Click("btnTestWDGTiming");
            Assert.True(Until(() => Count("Petting watchdog") > 0));
            Click("btnCancelWDGTiming");
            // Long enough for further pets to show if cancelling had left the timing running.
            Pump(1500);
            Assert.EndsWith("Petting watchdog, pet 1 of 3..." + Pet + "Watchdog timing cancelled.\r\n", TextOf("textBoxMessage"));

            Find<TextBox>("textBoxMessage").Text = "";
            Click("btnTestWDGTiming");
            // In the stub, expiry shows only as bit 0 of register 4 going to 0 once the time since
            // WDGStart or the last WDGPet reaches the set timeout.
            Assert.True(Until(() => Count("Watchdog timed out.") > 0, 8000), TextOf("textBoxMessage"));
            // Lets any line after the timeout arrive, so the exact comparison below catches
            // extras.
            Pump(500);
            Assert.Equal("Watchdog timing started...\r\n" +
                "Petting watchdog, pet 1 of 3..." + Pet + "Petting watchdog, pet 2 of 3..." + Pet + "Petting watchdog, pet 3 of 3..." + Pet +
                "Waiting for timeout...\r\nWatchdog timed out.\r\n", TextOf("textBoxMessage"));
        }
    }
}
