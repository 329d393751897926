/*
 * Runs a test form for cards reached through AIOWDM. It lists the cards the driver reports and
 * keeps per-card state in ten TCardData slots. The Change of State and Watchdog boxes are enabled
 * to match the selected card. IRQ detection runs on a worker thread that blocks in the driver's
 * wait call, stores COS bytes in the card's slot, and passes display updates to the UI thread with
 * Invoke while holding a static mutex. Watchdog testing runs on a UI timer whose tick handler
 * switches from a petting phase to a polling phase. CardNum, set from the card list, is the card
 * that the card-specific buttons and the worker act on.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AIOWDMNet;
using System.Threading;
using System.Runtime.InteropServices;

namespace WDMSample
{
    public partial class Form1 : Form
    {
        private const Int32 numIterations = 1;
        private const Int32 numThreads = 1;
        /// <summary>
        /// Sizes both the card array and the list-index map. FormClosing aborts requests on every
        /// one of these slot numbers, whether or not a card is present.
        /// </summary>
        private const UInt32 MAX_CARDS = 10;
        /// <summary>
        /// Static mutex held by ReportIRQ, ReportError and Form1_FormClosing, so a report being
        /// sent to the UI and the close-time aborts never overlap.
        /// </summary>
        private static Mutex mut = new Mutex();
        private static Int32 NumCards = 0;
        /// <summary>
        /// Slot index shared by the UI thread and the worker. FindCardsWDM also uses it as its loop
        /// variable before pointing it at the first list entry, and every list selection sets it
        /// again.
        /// </summary>
        private static Int32 CardNum = 0;
        /// <summary>
        /// Written by ReportError from Marshal.GetLastWin32Error after a failed wait.
        /// </summary>
        private static Int32 LastError = 0;
        /// <summary>
        /// Set only while the form closes; while it is true the worker neither reports IRQs nor
        /// errors. The Abort button leaves it false, so the worker still prints the abort message.
        /// </summary>
        private static Boolean bAbort = false;
        /// <summary>
        /// Chooses between WaitForIRQ and COSWaitForIRQ in the worker, and between the counter and
        /// the COS-byte display in ReportIRQ. Each detect button sets it.
        /// </summary>
        public Boolean GenericOnlyFlag = false;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so its handlers write to controls
        /// directly, unlike the worker thread, which has to go through Invoke.
        /// </summary>
        private static System.Windows.Forms.Timer myWDGTimer = new System.Windows.Forms.Timer();
        private UInt32 Status = 0;
        /// <summary>
        /// Added to every relative port address in this form. It is only ever set to 0 here, so
        /// Offset + 11 and Offset + 4 address those ports as written.
        /// </summary>
        public UInt32 Offset = 0;
        /// <summary>
        /// True only when at least one recognised card was found; it gates selecting the first list
        /// entry at the end of FindCardsWDM.
        /// </summary>
        public Boolean RunFlag = false;
        /// <summary>
        /// Holds the most recently started worker; each detect click replaces it with a new thread.
        /// </summary>
        private Thread myThread = null;

        public delegate void UpdateErrTextCallback(String text);
        /// <summary>
        /// Delegate used for every Invoke from the worker thread that updates a label or the
        /// message box.
        /// </summary>
        public delegate void UpdateTextCallback(String text);

        // COS data array
        public class TCOSData
        {
            /// <summary>
            /// One group's three COS bytes, filled from three consecutive entries of the 12-byte
            /// buffer in MyThreadProc.
            /// </summary>
            public Byte A;
            public Byte B;
            public Byte C;
            /// <summary>
            /// Sets all three bytes to the same value; the form always passes 0.
            /// </summary>
            public TCOSData(Byte i)
            {
                A = B = C = i;
            }
        };

        // Card struct
        public class TCardData
        {
            public Int32 SizeCOS;
            public Boolean IsValid;
            public Boolean IsSelected;
            public UInt32 DeviceID;
            public UInt32 Base;
            /// <summary>
            /// Number of COS groups on the card: 1 or 2 for recognised COS IDs, otherwise 0. A
            /// nonzero value enables the Change of State box and sets how many groups are waited on
            /// and displayed.
            /// </summary>
            public UInt32 PPIs;
            /// <summary>
            /// True only for the watchdog IDs; it enables the Watchdog box through
            /// UpdateGUIFeatures.
            /// </summary>
            public Boolean IsWDG;
            /// <summary>
            /// Count of successful generic waits, incremented in ReceiveGenIRQ and shown
            /// right-aligned in three characters.
            /// </summary>
            public UInt32 IRQCount;
            /// <summary>
            /// Always four slots, matching the four groups the worker copies after each wait; only
            /// the first PPIs of them are displayed.
            /// </summary>
            public TCOSData[] LastCOSData;
            /// <summary>
            /// Help text shown in the message box when the card is selected.
            /// </summary>
            public String Log;
            /// <summary>
            /// Tick counter for the watchdog test. Values 1 to 3 pet the watchdog, and 4 switches
            /// to polling.
            /// </summary>
            public UInt32 WDGPets;
            public TCardData(Int32 sizeCOS)
            {
                SizeCOS = sizeCOS;
                IsValid = false;
                IsSelected = false;
                DeviceID = 0;
                Base = 0;
                PPIs = 0;
                IsWDG = false;
                IRQCount = 0;
                // Create array of COS data
                LastCOSData = new TCOSData[4];
                // Placeholder until FindCardsWDM writes the card's help text; a slot that gets no
                // text keeps it.
                Log = "NULL";
                WDGPets = 0;
            }

        };

        // Card Array
        public TCardData[] CardData = new TCardData[MAX_CARDS];
        // Card number of each list entry; the list holds recognised cards only
        private Int32[] ListCardNum = new Int32[MAX_CARDS];

        /// <summary>
        /// Fills all ten slots, each with four zeroed COS groups. Later code writes fields of these
        /// objects without null checks, so they must exist before Form1_Load calls FindCardsWDM.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // Create array of cards
            for (Int32 i = 0; i < MAX_CARDS; i++)
            {
                CardData[i] = new TCardData(4);
                for (Int32 j = 0; j < 4; j++)
                    CardData[i].LastCOSData[j] = new TCOSData(0);
            }
        }

        /// <summary>
        /// Shows a warning when InPortB(0x61) returns 0xAA55, then looks for cards either way.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // See if AIOWDM is installed
            if (AIOWDM.InPortB(0x61) == 0xAA55)
            {
                MessageBox.Show(" AIOWDM.SYS not detected.\n Please copy AIOWDM.SYS into [Windows]/system32/drivers and re-run this sample.\n Ensure that a board is installed properly.",
                    "Warning");
            }
            FindCardsWDM();
        }

        /// <summary>
        /// Rebuilds the card list. It clears every slot, asks the driver for the card count, and
        /// queries each card. Recognised device IDs fill a slot and add one list entry, with
        /// ListCardNum mapping each entry back to its slot. Finally it selects the first entry or
        /// shows a placeholder message.
        /// </summary>
        private void FindCardsWDM()
        {
            Boolean foundCardFlag = false;
            UInt32 DeviceID;
            UInt32 Address;
            UInt32 Length = 0x100;
            UInt16[] configMem = new UInt16[0x100];
            String cardName;

            //Clear all card data
            for (Int32 i = 0; i < MAX_CARDS; i++)
            {
                // Clears every slot's flags, counters and COS bytes so no earlier data survives;
                // Log is left as it was.
                CardData[i].IsValid = false;
                CardData[i].IsSelected = false;
                CardData[i].DeviceID = 0;
                CardData[i].Base = 0;
                CardData[i].PPIs = 0;
                CardData[i].IRQCount = 0;
                CardData[i].WDGPets = 0;
                CardData[i].IsWDG = false;
                for (Int32 j = 0; j < 4; j++)
                {
                    CardData[i].LastCOSData[j].A = 0;
                    CardData[i].LastCOSData[j].B = 0;
                    CardData[i].LastCOSData[j].C = 0;
                }
            }

            // One or more card found
            RunFlag = true;
            NumCards = AIOWDM.GetNumCards();
            if (NumCards == 0)
            {
                // The placeholder takes list index 0. ListCardNum[0] still holds 0, so the
                // selection points CardNum at slot 0, whose flags were just cleared, and both
                // special group boxes end up disabled.
                cardName = String.Format("No Card Found");
                comboBoxCard.Items.Add(cardName);
                // Setting the index fires comboBoxCard_SelectedIndexChanged, which writes the
                // slot's Log into the message box. The lines after this overwrite it, so this
                // order has to stay.
                comboBoxCard.SelectedIndex = 0;
                textBoxMessage.Text = "No cards were found!";
                textBoxMessage.Text += "This may mean the card is not installed. ";
                textBoxMessage.Text += "Check Device Manager for a card and its status";
                textBoxMessage.Text += "You may consider rebooting your system.";
                comboBoxCard.Enabled = false;
                RunFlag = false;
            }
            else
            {
                // Update cards
                for (CardNum = 0; CardNum < NumCards; CardNum++)
                {
                    CardData[CardNum].IsWDG = false;
                    // Supplies the ID, base address and driver-reported name; several cases below
                    // replace the name with a fixed string.
                    Status = AIOWDM.QueryCardInfo(CardNum, out DeviceID, out Address, out Length, out cardName);
                    // Each recognised ID adds exactly one list entry and marks the slot valid. An
                    // ID that falls to default adds no entry and stays invalid from the reset, yet
                    // still gets a Log below.
                    switch (DeviceID)
                    {
                        // add and increment per device ID
                        case 0xC69:
                            comboBoxCard.Items.Add(cardName);
                            // One COS group: the worker waits on one group and the label shows
                            // three bytes.
                            CardData[CardNum].PPIs = 1;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0x2EE0: /* PCIe-DIO-24S-CTR12 Parallel Digital I/O Card */
                            cardName = String.Format("PCIe-DIO-24S-CTR12 Parallel Digital I/O Card");

                            comboBoxCard.Items.Add(cardName);
                            CardData[CardNum].PPIs = 1;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0xE53:
                            comboBoxCard.Items.Add(cardName);
                            CardData[CardNum].PPIs = 1;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0xE54:
                            comboBoxCard.Items.Add(cardName);
                            CardData[CardNum].PPIs = 1;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0xE56:
                            cardName = String.Format("PCIe-DIO-24DCS I/O Card");
                            comboBoxCard.Items.Add(cardName);
                            CardData[CardNum].PPIs = 1;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0xE50:
                            cardName = String.Format("PCI-DIO-24S I/O Card");
                            comboBoxCard.Items.Add(cardName);
                            CardData[CardNum].PPIs = 1;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0xE60:
                            cardName = String.Format("PCI-DIO-48S Parallel Digital I/O Card");
                            comboBoxCard.Items.Add(cardName);
                            // Two COS groups: the worker waits on two groups and the label shows
                            // six bytes.
                            CardData[CardNum].PPIs = 2;
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0x22C0:
                        case 0x25C0:
                        case 0x2FC0:
                        case 0x2FC1:
                            comboBoxCard.Items.Add(cardName);
                            // Watchdog IDs leave PPIs at 0, so only the Watchdog box is enabled
                            // for them; WDGInit runs once per detected card.
                            CardData[CardNum].IsWDG = true;
                            AIOWDM.WDGInit(CardNum);
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            foundCardFlag = true;
                            break;
                        case 0xF02:
                            cardName = String.Format("PCIe-IIRO-8 Digital I/O Card");
                            comboBoxCard.Items.Add(cardName);
                            CardData[CardNum].Base = Address;
                            CardData[CardNum].IsValid = true;
                            CardData[CardNum].DeviceID = DeviceID;
                            // This ID writes 0 to relative ports 2 and 1 and reads port 2 once
                            // during detection; the value read is discarded. PPIs stays 0.
                            AIOWDM.RelOutPortB(CardNum, 2, 0);
                            AIOWDM.RelOutPortB(CardNum, 1, 0);
                            AIOWDM.RelInPortB(CardNum, 2);
                            foundCardFlag = true;
                            break;
                        default: /* could not identify */
                            break;
                    }
                    // A valid slot has just added one item, so Count - 1 is its list index.
                    // Example: slot 0 unrecognised and slot 1 recognised gives one entry, and
                    // ListCardNum[0] = 1.
                    if (CardData[CardNum].IsValid)
                        ListCardNum[comboBoxCard.Items.Count - 1] = CardNum;

                    // Update text blocks with info from card database
                    if (CardData[CardNum].PPIs != 0)
                    {
                        CardData[CardNum].Log = "AIOWDM provides generic IRQ-handling functions for all cards and special IRQ-handling functions for COS cards like this one. \r\n";
                        CardData[CardNum].Log += "\r\n";
                        CardData[CardNum].Log += "Click 'Detect Generic IRQs' to handle IRQs generically ";
                        CardData[CardNum].Log += "for the card selected above, or 'Detect COS IRQs' to handle IRQs ";
                        CardData[CardNum].Log += "for the card selected above by updating COS data. \r\n";
                        CardData[CardNum].Log += "\r\n";
                    }
                    else if (CardData[CardNum].IsWDG)
                    {
                        CardData[CardNum].Log = "AIOWDM provides generic IRQ-handling functions for all cards and special functions for watchdog cards like this one.\r\n";
                        CardData[CardNum].Log += "\r\n";
                        CardData[CardNum].Log += "Click 'Detect Generic IRQs' to handle IRQs generically for the card selected above, ";
                        CardData[CardNum].Log += "or 'Handle Watchdog IRQ' to handle the next IRQ for the card selected above with the selected action.\r\n";
                        CardData[CardNum].Log += "\r\n";
                        CardData[CardNum].Log += "You can also click 'Test Watchdog Timing' to set the watchdog timer, pet it a few times, then let it time out, 'Read Temp' to read the temperature(if installed),";
                        CardData[CardNum].Log += "'Read Status' to read the card''s status byte,or 'Reboot' to quickly reboot your computer.";
                        CardData[CardNum].Log += "\r\n";
                        CardData[CardNum].Log += "\r\n";
                    }
                    else
                    {
                        CardData[CardNum].Log = "AIOWDM provides generic IRQ-handling functions for all cards. \r\n";
                        CardData[CardNum].Log += "\r\n";
                        CardData[CardNum].Log += "Click 'Detect Generic IRQs' to handle IRQs for the card selected above";
                        CardData[CardNum].Log += ".\r\n";
                        CardData[CardNum].Log += "\r\n";
                    }
                }
            }

            // Cards installed but none with valid data
            if (NumCards != 0 && foundCardFlag == false)
            {
                cardName = String.Format("No Valid Card Found");
                comboBoxCard.Items.Add(cardName);
                comboBoxCard.SelectedIndex = 0;
                textBoxMessage.Text = "No valid card was found!";
                textBoxMessage.Text += "This may mean the card is not installed. ";
                textBoxMessage.Text += "Check Device Manager for a card and its status";
                textBoxMessage.Text += "You may consider rebooting your system.";
                comboBoxCard.Enabled = false;
                RunFlag = false;
            }

            // Scroll text block
            if (RunFlag == true)
            {
                // The detection loop left CardNum at NumCards; this is the first list entry's card.
                CardNum = ListCardNum[0];
                Offset = 0;
                // Moving SelectedIndex from its initial -1 to 0 fires the list handler, which
                // refreshes the labels and enables the matching group boxes.
                comboBoxCard.SelectedIndex = 0;
                textBoxMessage.Text = CardData[CardNum].Log;
            }
        }

        /// <summary>
        /// Called on every selection. It points CardNum at the chosen slot and restores that slot's
        /// help text, counter and COS bytes into the labels, then enables the group boxes that fit
        /// the card.
        /// </summary>
        private void comboBoxCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 i;
            // Items are added only for recognised IDs, so the selection index is mapped to the card
            // number.
            CardNum = ListCardNum[comboBoxCard.SelectedIndex];
            Offset = 0;

            // Update log
            textBoxMessage.Text = CardData[CardNum].Log;
            String temp;
            // Update generic event count
            if (CardData[CardNum].IRQCount == 0)
                labelGeneric.Text = "";
            else
            {
                // Example: an IRQCount of 7 gives "  7", right-aligned in three characters.
                temp = String.Format("{0,3:D}", CardData[CardNum].IRQCount);
                labelGeneric.Text = temp;
            }

            // Update COS Data
            labelCOS.Text = "";
            // Example: PPIs 1 with bytes 0x12, 0x00 and 0xFF gives "12 00 FF ".
            if (CardData[CardNum].PPIs != 0)
            {
                // format text
                temp = "";
                for (i = 0; i < (Int32)CardData[CardNum].PPIs; i++)
                {
                    temp += String.Format("{0,2:X2} ", CardData[CardNum].LastCOSData[i].A);
                    temp += String.Format("{0,2:X2} ", CardData[CardNum].LastCOSData[i].B);
                    temp += String.Format("{0,2:X2} ", CardData[CardNum].LastCOSData[i].C);
                }
                // display text
                labelCOS.Text = temp;
                // read back port C to enable IRQ
                AIOWDM.RelOutPortB(CardNum, Offset + 11, 0);
            }

            // Runs last so the group boxes match the slot that CardNum now points at.
            UpdateGUIFeatures();
        }

        /// <summary>
        /// Enables the Change of State box for slots with PPIs and the Watchdog box for watchdog
        /// slots. A slot with neither leaves only the Generic IRQ box usable.
        /// </summary>
        private void UpdateGUIFeatures()
        {
            // Tabs
            if (CardData[CardNum].PPIs != 0)
                groupBoxCOS.Enabled = true;
            else
                groupBoxCOS.Enabled = false;

            if (CardData[CardNum].IsWDG == true)
                groupBoxWDG.Enabled = true;
            else
                groupBoxWDG.Enabled = false;
        }

        /// <summary>
        /// Worker loop started by either detect button. Each pass blocks in the driver until an IRQ
        /// arrives or the wait fails. A nonzero status is reported through ReportIRQ. A zero status
        /// ends the thread, reporting the error only when the form is not closing.
        /// </summary>
        private void MyThreadProc()
        {
            UInt32 Status = 0;
            // Four groups of three bytes, matching the four LastCOSData slots.
            Byte[] data = new Byte[12];
            Int32 i, j;
            while (true)
            {
                // CardNum is read fresh on every pass, so each wait targets whichever card is
                // selected at that moment; the pass stores and reports its IRQ for that card.
                Int32 Card = CardNum;
                if (!GenericOnlyFlag)
                {
                    // GenericOnlyFlag picks the driver call per pass as well.
                    Status = AIOWDM.COSWaitForIRQ(Card, CardData[Card].PPIs, data);
                    // Update and internal data structure
                    // each port has 6 bits of data read as Byte array of 12 entries 
                    // skip the 2 pad bits
                    i = 0;
                    // All four groups are copied even when PPIs is smaller. Example with PPIs 1:
                    // group 0 takes data[0..2] and is checked; groups 1 to 3 take data[3..11]
                    // unchecked.
                    for (j = 0; j < 4; j++)
                    {
                        i = j * 3;
                        CardData[Card].LastCOSData[j].A = data[i];
                        CardData[Card].LastCOSData[j].B = data[i + 1];
                        CardData[Card].LastCOSData[j].C = data[i + 2];
                        // The check runs only after a successful wait and only for the card's own
                        // groups. A zero in any of those bytes shows a modal box on this worker
                        // thread, which waits until the box is closed.
                        if (Status != 0 && j < CardData[Card].PPIs && (data[i] == 0 || data[i + 1] == 0 || data[i + 2] == 0)) // check the card's groups of an IRQ for any zero byte
                            MessageBox.Show("Data Zero Error Trap", "Error Thread Break");
                    }
                }
                else // Generic IRQ
                    Status = AIOWDM.WaitForIRQ(Card);
                // success
                if (Status != 0)
                {
                    // While closing, bAbort is true and a successful wait is dropped; the loop
                    // keeps waiting until a wait returns zero.
                    if (bAbort == false)
                        ReportIRQ(Card); // no thread break or error here since we may just be aborting the IRQ
                }
                else
                {
                    // A zero status always ends the thread. The error text is skipped only while
                    // closing, so an abort from the button still shows its message.
                    if (bAbort == false)
                    {
                        ReportError();
                    }
                    break;
                }
            }
        }

        // Display any errors
        private void UpdateErrorText(String text)
        {
            // Runs on the UI thread through Invoke and replaces the whole message text.
            textBoxMessage.Text = text;
        }

        /// <summary>
        /// Holds the mutex, reads the last Win32 error of this worker thread, maps it to one of
        /// three messages, and shows the message through Invoke.
        /// </summary>
        private void ReportError()
        {
            mut.WaitOne();

            // Check the error code
            LastError = Marshal.GetLastWin32Error();


            // Default behavior report failures even on Abort so test IRQ failures
            String error;
            if (LastError == Constants.ERROR_OPERATION_ABORTED)
                error = "IRQ request aborted.\r\n";
            else if (LastError == Constants.ERROR_INVALID_FUNCTION) // Two threads try and wait for one IRQ
                error = "Error: this card already has a pending IRQ request. IRQ request aborted.\r\n";
            else
                error = "Some error occurred in the driver. IRQ request aborted.\r\n";

            // dipslay any error encountered 
            this.textBoxMessage.Invoke(new UpdateTextCallback(this.UpdateErrorText), new object[] { error });
            // Released only after Invoke returns, so the message is already shown before
            // FormClosing can take the mutex.
            mut.ReleaseMutex();

        }

        /// <summary>
        /// The parameter hides the static CardNum, so the slot that received the IRQ is the one
        /// displayed even if the selection changed during the wait.
        /// </summary>
        private void ReportIRQ(Int32 CardNum)
        {
            mut.WaitOne();
            if (GenericOnlyFlag)
                ReceiveGenIRQ(CardNum);
            else
                ReceiveCOSData(CardNum);

            mut.ReleaseMutex();
        }

        private void UpdateGenericText(String text)
        {
            labelGeneric.Text = text;
        }

        /// <summary>
        /// Runs on the worker under the mutex. The label is written for the card that raised the
        /// IRQ, which is the selected card unless the selection changed while waiting.
        /// </summary>
        public void ReceiveGenIRQ(Int32 CardNum)
        {
            CardData[CardNum].IRQCount++;
            // updates label text
            String temp = String.Format("{0,3:D}", CardData[CardNum].IRQCount);
            this.labelGeneric.Invoke(new UpdateTextCallback(this.UpdateGenericText), new object[] { temp });
        }

        private void UpdateCOSText(String text)
        {
            labelCOS.Text = text;
        }

        /// <summary>
        /// Builds the text from the bytes the worker has just stored, one "XX " triple per group up
        /// to PPIs, and hands it to the UI thread.
        /// </summary>
        public void ReceiveCOSData(Int32 CardNum)
        {
            Int32 i;
            String temp = "";
            for (i = 0; i < (Int32)CardData[CardNum].PPIs; i++)
            {
                temp += String.Format("{0,2:X2} ", CardData[CardNum].LastCOSData[i].A);
                temp += String.Format("{0,2:X2} ", CardData[CardNum].LastCOSData[i].B);
                temp += String.Format("{0,2:X2} ", CardData[CardNum].LastCOSData[i].C);
            }
            // updates label text
            this.labelCOS.Invoke(new UpdateTextCallback(this.UpdateCOSText), new object[] { temp });
        }

        /// <summary>
        /// Primes the selected card, sets generic mode, and starts a worker. The flags are set
        /// before Start so the new thread sees them on its first pass.
        /// </summary>
        private void btnDetectGeneric_Click(object sender, EventArgs e)
        {
            // Write to port C address to enable pin change detection
            // Expected results are undefined until a successful 
            // read/write of port C is performed
            AIOWDM.RelOutPortB(CardNum, Offset + 11, 0);
            GenericOnlyFlag = true;
            // start abort flag
            bAbort = false;

            // Start thread
            myThread = new Thread(new ThreadStart(MyThreadProc));
            myThread.Name = String.Format("Thread{0}", 1);
            myThread.Start(); // Start the thread

            textBoxMessage.Text = "Detecting generic IRQs; generate IRQs to see this sample count them. Press 'Abort IRQ Detect' to cancel when done.\r\n";
        }

        /// <summary>
        /// Same as the generic button, but with COS mode, so the worker stores bytes and updates
        /// the COS label.
        /// </summary>
        private void btnDetectCOS_Click(object sender, EventArgs e)
        {
            // Write to port C address to enable pin change detection
            // Expected results are undefined until a successful 
            // read/write of port C is performed
            AIOWDM.RelOutPortB(CardNum, Offset + 11, 0);
            GenericOnlyFlag = false;

            // start abort flag
            bAbort = false;

            // Start thread
            myThread = new Thread(new ThreadStart(MyThreadProc));
            myThread.Name = String.Format("Thread{0}", 1);
            myThread.Start(); // Start the thread

            textBoxMessage.Text = "Detecting COS IRQs; change the input data to see the COS data update. Press 'Abort IRQ Detect' to cancel when done.\r\n";
        }

        /// <summary>
        /// Cancels only the selected card's request. bAbort stays false, so the worker's
        /// ReportError text may replace this message once it runs.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            UInt32 error = AIOWDM.AbortRequest(CardNum);
            if (error != 0)
                textBoxMessage.Text = "Aborting IRQ detection...\r\n";
            else
                textBoxMessage.Text = "No IRQ request to abort.\r\n";
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A report holding the mutex waits in Invoke for this thread, so messages are served
            // while waiting for it.
            while (!mut.WaitOne(10))
                Application.DoEvents();

            //Set flags
            bAbort = true;

            // bAbort is already true, so each worker whose wait fails exits without calling
            // ReportError; all ten slot numbers are aborted, including empty ones.
            for (Int32 i = 0; i < MAX_CARDS; i++)
            {
                AIOWDM.AbortRequest(i);
            }

            // Released after the aborts, letting any worker that was waiting on the mutex
            // continue.
            mut.ReleaseMutex();
        }

        /// <summary>
        /// Asks for confirmation, then calls EmergencyReboot; a zero result is reported as a
        /// failure.
        /// </summary>
        private void btnReboot_Click(object sender, EventArgs e)
        {
            // Verify with a message box 
            DialogResult result = MessageBox.Show("Are you certain you want to reboot? ", "        Emergency Reboot !!! ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                if (AIOWDM.EmergencyReboot() != 0)
                    textBoxMessage.Text += "Rebooting...\r\n";
                else
                    textBoxMessage.Text += "Reboot failed!\r\n";
            }
        }

        /// <summary>
        /// Shows the status value in hexadecimal without padding; for example, 0x2A shows as "2A".
        /// </summary>
        private void btnReadStatus_Click(object sender, EventArgs e)
        {
            UInt32 value;
            value = AIOWDM.WDGReadStatus(CardNum);
            labelStatus.Text = value.ToString("X");
        }

        /// <summary>
        /// The "F" format gives two decimals; for example, 23.5 shows as "23.50".
        /// </summary>
        private void btnReadTemp_Click(object sender, EventArgs e)
        {
            // Getting the temerature
            double value;

            value = AIOWDM.WDGReadTemp(CardNum);

            labelTemperature.Text = value.ToString("F");
        }

        /// <summary>
        /// Stops the card's watchdog first, then the UI timer. The tick handler stays attached, and
        /// the next test start removes it.
        /// </summary>
        private void btnCancelWDGTiming_Click(object sender, EventArgs e)
        {
            AIOWDM.WDGStop(CardNum);

            // make sure the timer is stopped
            myWDGTimer.Stop();
            myWDGTimer.Enabled = false;
            textBoxMessage.Text += "Watchdog timing cancelled.\r\n";
            // Selecting from the end of the text and scrolling to the caret keeps the newest line
            // in view; the same three lines follow every append below.
            Int32 posn = textBoxMessage.TextLength;
            textBoxMessage.Select(posn, (textBoxMessage.TextLength - 1));
            textBoxMessage.ScrollToCaret();
        }

        /// <summary>
        /// Builds the action code from the controls: Soft gives 2, Mostly Soft gives 4, Do Not
        /// Restart gives 0, and a checked disable box adds 1. For example, Mostly Soft with the box
        /// checked passes 5.
        /// </summary>
        private void btnHandleWDGIRQ_Click(object sender, EventArgs e)
        {
            UInt32 dw;
            if (radioSoft.Checked == true)
                dw = 2;
            else if (radioMostlySoft.Checked == true)
                dw = 4;
            else  // radioDoNotRestart.Checked==true
                dw = 0;

            if (checkBoxDisableWDGTimer.Checked == true)
                dw = dw + 1;

            AIOWDM.WDGHandleIRQ(CardNum, dw);
        }

        /// <summary>
        /// Programs the watchdog timeout and reset duration on the selected card, starts it, and
        /// starts the UI timer in its petting phase.
        /// </summary>
        private void btnTestWDGTiming_Click(object sender, EventArgs e)
        {
            AIOWDM.WDGSetTimeout(CardNum, 2000, 2.08333);
            // The duration argument works out to 1.0.
            AIOWDM.WDGSetResetDuration(CardNum, 1000.0 / 1000.0, 2.08333);
            AIOWDM.WDGStart(CardNum);

            textBoxMessage.Text += "Watchdog timing started...\r\n";
            Int32 posn = textBoxMessage.TextLength;
            textBoxMessage.Select(posn, (textBoxMessage.TextLength - 1));
            textBoxMessage.ScrollToCaret();

            // The pet count restarts at 0 so the first tick is pet 1.
            CardData[CardNum].WDGPets = 0;
            // Removing a handler that is not attached has no effect. This drops the handler a
            // previous run may have left on the timer (the wait-phase one, or the pet-phase one
            // after a cancel) before the pet-phase handler goes back on.
            myWDGTimer.Tick -= new EventHandler(WDGTimerWaitProcessor);
            myWDGTimer.Tick -= new EventHandler(WDGTimerEventProcessor);
            myWDGTimer.Tick += new EventHandler(WDGTimerEventProcessor);
            // First phase ticks once a second: pets at ticks 1 to 3 and a switch to polling at
            // tick 4.
            myWDGTimer.Interval = 1000;
            myWDGTimer.Enabled = true;
            myWDGTimer.Start();
        }

        /// <summary>
        /// Petting phase. Each tick first reads bit 0 of port Offset + 4, and a 0 there ends the
        /// test early. Otherwise the pet count goes up, and ticks 1 to 3 pet the watchdog.
        /// </summary>
        private void WDGTimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            // pets three times, then switches to waiting for the timeout

            // Read the DIO(8) pin to tell if something weird (like powering down) has happened
            if ((AIOWDM.RelInPortB(CardNum, Offset + 4) & 1) == 0)
            {
                textBoxMessage.Text += "Watchdog timed out early!\r\n";
                Int32 posn = textBoxMessage.TextLength;
                textBoxMessage.Select(posn, (textBoxMessage.TextLength - 1));
                textBoxMessage.ScrollToCaret();
                // Stopping leaves this handler attached; btnTestWDGTiming removes it before
                // attaching it again.
                myWDGTimer.Stop();
                myWDGTimer.Enabled = false;
            }
            else
            {
                CardData[CardNum].WDGPets++;
                // The fourth tick increments the count but does not pet, so the watchdog is left
                // to run out.
                if (CardData[CardNum].WDGPets >= 4)
                {
                    textBoxMessage.Text += "Waiting for timeout...\r\n";
                    Int32 posn = textBoxMessage.TextLength;
                    textBoxMessage.Select(posn, (textBoxMessage.TextLength - 1));
                    textBoxMessage.ScrollToCaret();
                    // The timer keeps running, so the next tick, 100 ms later, goes to
                    // WDGTimerWaitProcessor.
                    myWDGTimer.Tick -= new EventHandler(WDGTimerEventProcessor);
                    myWDGTimer.Tick += new EventHandler(WDGTimerWaitProcessor);
                    myWDGTimer.Interval = 100;
                }
                else //Pet it
                {
                    AIOWDM.WDGPet(CardNum);
                    textBoxMessage.Text += "Petting watchdog, pet " + CardData[CardNum].WDGPets.ToString() + " of 3..." + System.Environment.NewLine;
                    Int32 posn = textBoxMessage.TextLength;
                    textBoxMessage.Select(posn, (textBoxMessage.TextLength - 1));
                    textBoxMessage.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Polling phase, every 100 ms. It does nothing until bit 0 of port Offset + 4 reads 0,
        /// then reports the timeout and stops the timer. The handler stays attached until the next
        /// test start removes it.
        /// </summary>
        private void WDGTimerWaitProcessor(Object myObject, EventArgs myEventArgs)
        {
            if ((AIOWDM.RelInPortB(CardNum, Offset + 4) & 1) == 0)
            {
                textBoxMessage.Text += "Watchdog timed out.\r\n";
                Int32 posn = textBoxMessage.TextLength;
                textBoxMessage.Select(posn, (textBoxMessage.TextLength - 1));
                textBoxMessage.ScrollToCaret();

                myWDGTimer.Stop();
                myWDGTimer.Enabled = false;
            }
        }
    }
}
