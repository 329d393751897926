using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Form1 and the driver stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WDMSample.Tests
{
    /// <summary>
    /// Shows the real Form1 against the driver stand-in, with a cards file and an IRQ file of the test's own.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected const String CosCard = "E60 DC00 0 0 COS card";
        protected const String WatchdogCard = "22C0 E000 23.5 1F Watchdog card";
        protected const String CosText = "AIOWDM provides generic IRQ-handling functions for all cards and special IRQ-handling functions for COS cards";
        protected readonly String CardsFile, IrqsFile;
        protected Form1 Form;
        private readonly String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected FormTest()
        {
            Directory.CreateDirectory(dir);
            CardsFile = Path.Combine(dir, "cards.txt");
            IrqsFile = Path.Combine(dir, "irqs.txt");
            File.WriteAllText(IrqsFile, "");
            Environment.SetEnvironmentVariable("AIOWDM_CARDS", CardsFile);
            Environment.SetEnvironmentVariable("AIOWDM_IRQS", IrqsFile);
        }

        /// <summary>Writes the cards file (none: no file) and shows the form.</summary>
        protected void Show(params String[] cards)
        {
            if (cards.Length > 0)
                File.WriteAllLines(CardsFile, cards);
            Form = new Form1();
            Form.Show();
            Application.DoEvents();
        }

        protected T Find<T>(String name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        protected String TextOf(String name)
        {
            return Find<Control>(name).Text;
        }

        protected void Click(String name)
        {
            Find<Button>(name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The form's last worker thread, which waits for IRQs.</summary>
        protected Thread Worker
        {
            get { return (Thread)typeof(Form1).GetField("myThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
        }

        protected void Irq(String line)
        {
            File.AppendAllText(IrqsFile, line + "\n");
        }

        /// <summary>Pumps the form's messages until the condition holds or the time is up.</summary>
        protected Boolean Until(Func<Boolean> condition, Int32 milliseconds = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>Pumps the form's messages for this long.</summary>
        protected void Pump(Int32 milliseconds)
        {
            Until(() => false, milliseconds);
        }

        /// <summary>Answers the next message box with the button of this text; the list gets its caption.</summary>
        protected List<String> Answer(String button)
        {
            List<String> captions = new List<String>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1));
                if (box == null)
                    return;
                timer.Stop();
                captions.Add(box.Text);
                box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            return captions;
        }

        public void Dispose()
        {
            // Closing the form aborts any wait still pending; the next test starts once it has ended.
            if (Form != null && !Form.IsDisposed)
                Form.Close();
            Application.DoEvents();
            if (Form != null && Worker != null)
                Worker.Join(2000);
            Directory.Delete(dir, true);
        }
    }
}
