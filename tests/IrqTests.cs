/*
 * Exercises the form's IRQ waits on the driver stub. Each test starts a detect, appends lines to
 * the IRQ file and pumps messages with Until until a label or the message text shows the outcome.
 * The stub polls every 50 ms and, for each card, takes the next unused line whose first field is
 * that card's number. It fails a wait that is aborted, doubled or for a card no longer in the
 * cards file.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WDMSample.Tests
{
    public class IrqTests : FormTest
    {
        [Fact]
        public void GenericDetectCountsEachIrqOfTheCard()
        {
            Show(CosCard, WatchdogCard);
            Click("btnDetectGeneric");

            // This line is for card 1, so card 0's wait skips it: two IRQs are counted, not three.
            Irq("1");
            Irq("0");
            Irq("0");

            Assert.True(Until(() => TextOf("labelGeneric") == "  2"), TextOf("labelGeneric"));
        }

        [Fact]
        public void IrqOfTheWaitedCardIsCountedForItAfterTheSelectionMoves()
        {
            Show(CosCard, WatchdogCard);
            Click("btnDetectGeneric");
            // Gives the worker time to enter its wait before the selection moves.
            Pump(300);
            ComboBox cards = Find<ComboBox>("comboBoxCard");
            cards.SelectedIndex = 1;

            Irq("0");
            Assert.True(Until(() => TextOf("labelGeneric") == "  1"), TextOf("labelGeneric"));

            cards.SelectedIndex = 0;
            Assert.Equal("  1", TextOf("labelGeneric"));
        }

        [Fact]
        public void CosDetectShowsTheFirstSixBytesOfATwoPpiCard()
        {
            Show(CosCard, WatchdogCard);
            Click("btnDetectCOS");

            // The card's two groups alone, as a two-PPI card sends them.
            Irq("0 01 02 03 04 05 06");
            Assert.True(Until(() => TextOf("labelCOS") == "01 02 03 04 05 06 "), TextOf("labelCOS"));

            // Twelve bytes, yet only the first six are expected on the label.
            Irq("0 11 22 33 44 55 66 77 88 99 AA BB CC");
            Assert.True(Until(() => TextOf("labelCOS") == "11 22 33 44 55 66 "), TextOf("labelCOS"));
        }

        [Fact]
        public void AbortEndsTheSelectedCardsWait()
        {
            Show(CosCard, WatchdogCard);
            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;
            Click("btnDetectGeneric");
            // The stub's AbortRequest only succeeds while a wait is pending, so the worker must
            // have started it first.
            Pump(300);

            Click("btnAbort");

            Assert.True(Until(() => TextOf("textBoxMessage") == "IRQ request aborted.\r\n"), TextOf("textBoxMessage"));
        }

        [Fact]
        public void AbortAndDetectReportTheDriversErrors()
        {
            Show(CosCard, WatchdogCard);
            Click("btnAbort");
            Assert.Equal("No IRQ request to abort.\r\n", TextOf("textBoxMessage"));

            Click("btnDetectGeneric");
            Pump(300);
            // A second wait on the same card fails in the stub with ERROR_INVALID_FUNCTION while
            // the first is still pending.
            Click("btnDetectGeneric");
            Assert.True(Until(() => TextOf("textBoxMessage").StartsWith("Error: this card already has a pending IRQ request.")), TextOf("textBoxMessage"));
            Click("btnAbort");
            Assert.True(Until(() => TextOf("textBoxMessage") == "IRQ request aborted.\r\n"), TextOf("textBoxMessage"));

            Find<ComboBox>("comboBoxCard").SelectedIndex = 1;
            // Card 1 stays selected but the file now has one line, so the stub fails the wait with
            // ERROR_FILE_NOT_FOUND.
            System.IO.File.WriteAllLines(CardsFile, new[] { CosCard });
            Click("btnDetectGeneric");
            Assert.True(Until(() => TextOf("textBoxMessage").StartsWith("Some error occurred in the driver.")), TextOf("textBoxMessage"));
        }

        [Theory]
        [InlineData("btnDetectGeneric")]
        [InlineData("btnDetectCOS")]
        public void ExitClosesTheFormAndEndsThePendingWait(String detect)
        {
            Show(CosCard, WatchdogCard);
            Click(detect);
            // Taken before exit, so the join below waits on the thread this detect started.
            Thread worker = Worker;
            Pump(300);

            Click("btnExit");

            Assert.True(Form.IsDisposed);
            Assert.True(worker.Join(2000));
        }

        [Fact]
        public void ExitWhileAnIrqIsReportedClosesTheForm()
        {
            Show(CosCard, WatchdogCard);
            Click("btnDetectGeneric");
            Thread worker = Worker;
            Irq("0");
            // Without pumping, the worker takes the IRQ and waits in its report for this thread.
            Thread.Sleep(500);
            // Should the exit wait for the worker while the worker waits for it, this ends the deadlock.
            Boolean deadlocked = false;
            new Thread(() => { if (!worker.Join(5000)) { deadlocked = true; worker.Abort(); } }).Start();

            Click("btnExit");

            Assert.False(deadlocked);
            Assert.True(Form.IsDisposed);
            Assert.True(worker.Join(2000));
        }
    }
}
