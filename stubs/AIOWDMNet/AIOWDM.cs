// Stand-in for the card driver's .NET interface. The real driver needs Windows, its kernel driver
// and real cards; this one takes its cards and IRQs from two text files (cards.txt and irqs.txt,
// see README.md), keeps registers and watchdog timing in memory, and writes each command sent to a
// card to standard output. It has only the members that WDMSample calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace AIOWDMNet
{
    public static class AIOWDM
    {
        private const Int32 ERROR_INVALID_FUNCTION = 1;
        private const Int32 ERROR_FILE_NOT_FOUND = 2;
        private const Int32 ERROR_OPERATION_ABORTED = 995;

        private class Watchdog
        {
            public Double Timeout, ResetDuration;
            public UInt32 Action;
            public Stopwatch Timing;
        }

        private static readonly Object sync = new Object();
        private static readonly Dictionary<Int64, Byte> registers = new Dictionary<Int64, Byte>();
        private static readonly Dictionary<Int32, Watchdog> watchdogs = new Dictionary<Int32, Watchdog>();
        private static readonly Dictionary<Int32, Int32> irqsTaken = new Dictionary<Int32, Int32>();
        private static readonly HashSet<Int32> pending = new HashSet<Int32>();
        private static readonly HashSet<Int32> aborted = new HashSet<Int32>();
        private static readonly MethodInfo setLastError =
            typeof(Marshal).GetMethod("SetLastWin32Error", BindingFlags.NonPublic | BindingFlags.Static);

        private static String CardsPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("AIOWDM_CARDS")
                    ?? Path.Combine(Path.GetDirectoryName(typeof(AIOWDM).Assembly.Location), "cards.txt");
            }
        }

        private static String IrqsPath
        {
            get { return Environment.GetEnvironmentVariable("AIOWDM_IRQS") ?? Path.Combine(Path.GetDirectoryName(CardsPath), "irqs.txt"); }
        }

        // The file's lines split into at most 'fields' fields (0: no limit); '#' starts a comment.
        private static List<String[]> Lines(String path, Int32 fields)
        {
            if (!File.Exists(path))
                return new List<String[]>();
            // Others may append to the file while it is read.
            String text;
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                text = reader.ReadToEnd();
            return text.Split('\n').Select(l => l.Split('#')[0].Trim()).Where(l => l.Length > 0)
                .Select(l => l.Split(new[] { ' ', '\t' }, fields > 0 ? fields : Int32.MaxValue, StringSplitOptions.RemoveEmptyEntries))
                .ToList();
        }

        // A card's line: device ID (hex), base address (hex), temperature, status byte (hex), name.
        private static String[] Card(Int32 CardNum)
        {
            List<String[]> cards = Lines(CardsPath, 5);
            return CardNum >= 0 && CardNum < cards.Count ? cards[CardNum] : null;
        }

        private static UInt32 Hex(String text)
        {
            return UInt32.Parse(text, NumberStyles.HexNumber);
        }

        private static Watchdog Dog(Int32 CardNum)
        {
            Watchdog dog;
            return watchdogs.TryGetValue(CardNum, out dog) ? dog : new Watchdog();
        }

        // Sets the calling thread's last Win32 error, which the caller reads with GetLastWin32Error.
        private static UInt32 Fail(Int32 error)
        {
            setLastError.Invoke(null, new Object[] { error });
            return 0;
        }

        private static void Say(String call, params Object[] args)
        {
            Console.WriteLine("AIOWDM.{0}({1})", call, String.Join(", ", args));
        }

        /// <summary>
        /// Port is ignored here, and the answer depends only on whether the cards file exists,
        /// while the real driver reads the byte at that I/O port.
        /// </summary>
        public static UInt16 InPortB(UInt32 Port)
        {
            // No cards file means no driver.
            return (UInt16)(File.Exists(CardsPath) ? 0 : 0xAA55);
        }

        public static Int32 GetNumCards()
        {
            lock (sync)
            {
                registers.Clear();
                watchdogs.Clear();
                irqsTaken.Clear();
            }
            return Lines(CardsPath, 5).Count;
        }

        public static UInt32 QueryCardInfo(Int32 CardNum, out UInt32 DeviceID, out UInt32 Base, out UInt32 Length, out String Name)
        {
            String[] card = Card(CardNum);
            DeviceID = Base = Length = 0;
            Name = "";
            if (card == null)
                return Fail(ERROR_FILE_NOT_FOUND);
            DeviceID = Hex(card[0]);
            Base = Hex(card[1]);
            // A fixed length for every card, where the real driver gives the length of the card's
            // own I/O region.
            Length = 0x100;
            Name = card.Length > 4 ? card[4] : "";
            return 1;
        }

        public static void RelOutPortB(Int32 CardNum, UInt32 Register, Byte Value)
        {
            Say("RelOutPortB", CardNum, Register, Value);
            lock (sync)
                registers[((Int64)CardNum << 32) + Register] = Value;
        }

        /// <summary>
        /// Gives back the last value written with RelOutPortB (0 if none), apart from the watchdog
        /// bit below, where the real driver reads the card's register.
        /// </summary>
        public static Byte RelInPortB(Int32 CardNum, UInt32 Register)
        {
            lock (sync)
            {
                Byte value;
                registers.TryGetValue(((Int64)CardNum << 32) + Register, out value);
                Watchdog dog;
                if (Register == 4 && watchdogs.TryGetValue(CardNum, out dog))
                {
                    // Bit 0 is the watchdog's output: 0 once a started watchdog has gone its timeout unpetted.
                    Boolean expired = dog.Timing != null && dog.Timing.Elapsed.TotalMilliseconds >= dog.Timeout;
                    value = (Byte)((value & 0xFE) | (expired ? 0 : 1));
                }
                return value;
            }
        }

        public static UInt32 WaitForIRQ(Int32 CardNum)
        {
            return COSWaitForIRQ(CardNum, 0, null);
        }

        // Blocks until the IRQ file holds a line for this card that no earlier wait took, or until
        // AbortRequest. The line's bytes (hex) go into data.
        public static UInt32 COSWaitForIRQ(Int32 CardNum, UInt32 PPIs, Byte[] data)
        {
            if (Card(CardNum) == null)
                return Fail(ERROR_FILE_NOT_FOUND);
            lock (sync)
            {
                if (!pending.Add(CardNum))
                    return Fail(ERROR_INVALID_FUNCTION);
                aborted.Remove(CardNum);
            }
            try
            {
                while (true)
                {
                    List<String[]> irqs = Lines(IrqsPath, 0);
                    lock (sync)
                    {
                        if (aborted.Contains(CardNum))
                            return Fail(ERROR_OPERATION_ABORTED);
                        Int32 taken;
                        irqsTaken.TryGetValue(CardNum, out taken);
                        String[] irq = irqs.Where(l => Int32.Parse(l[0]) == CardNum).Skip(taken).FirstOrDefault();
                        if (irq != null)
                        {
                            irqsTaken[CardNum] = taken + 1;
                            for (Int32 i = 1; data != null && i < irq.Length && i <= data.Length; i++)
                                data[i - 1] = (Byte)Hex(irq[i]);
                            return 1;
                        }
                    }
                    Thread.Sleep(50);
                }
            }
            finally
            {
                lock (sync)
                    pending.Remove(CardNum);
            }
        }

        public static UInt32 AbortRequest(Int32 CardNum)
        {
            Say("AbortRequest", CardNum);
            lock (sync)
            {
                if (!pending.Contains(CardNum))
                    return 0;
                aborted.Add(CardNum);
                return 1;
            }
        }

        public static void WDGInit(Int32 CardNum)
        {
            Say("WDGInit", CardNum);
            lock (sync)
                watchdogs[CardNum] = new Watchdog();
        }

        public static void WDGSetTimeout(Int32 CardNum, Double Milliseconds, Double MHz)
        {
            Say("WDGSetTimeout", CardNum, Milliseconds, MHz);
            lock (sync)
                Dog(CardNum).Timeout = Milliseconds;
        }

        public static void WDGSetResetDuration(Int32 CardNum, Double Milliseconds, Double MHz)
        {
            Say("WDGSetResetDuration", CardNum, Milliseconds, MHz);
            lock (sync)
                Dog(CardNum).ResetDuration = Milliseconds;
        }

        public static void WDGStart(Int32 CardNum)
        {
            Say("WDGStart", CardNum);
            lock (sync)
                Dog(CardNum).Timing = Stopwatch.StartNew();
        }

        public static void WDGPet(Int32 CardNum)
        {
            Say("WDGPet", CardNum);
            lock (sync)
                Dog(CardNum).Timing?.Restart();
        }

        public static void WDGStop(Int32 CardNum)
        {
            Say("WDGStop", CardNum);
            lock (sync)
                Dog(CardNum).Timing = null;
        }

        public static void WDGHandleIRQ(Int32 CardNum, UInt32 Action)
        {
            Say("WDGHandleIRQ", CardNum, Action);
            lock (sync)
                Dog(CardNum).Action = Action;
        }

        public static Double WDGReadTemp(Int32 CardNum)
        {
            String[] card = Card(CardNum);
            return card == null ? 0 : Double.Parse(card[2], CultureInfo.InvariantCulture);
        }

        public static UInt32 WDGReadStatus(Int32 CardNum)
        {
            String[] card = Card(CardNum);
            return card == null ? 0 : Hex(card[3]);
        }

        // Never reboots this machine: it answers whether a watchdog card was set up to do it.
        public static UInt32 EmergencyReboot()
        {
            Say("EmergencyReboot");
            lock (sync)
                return watchdogs.Count > 0 ? 1u : 0u;
        }
    }
}
