/*
 * Reads the Win32 error code left by the most recent platform-invoke call into LastError, then
 * hands control to ReportError; derives from ThreadClass.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace WDMSample
{
    class IRQThread : ThreadClass
    {
        int LastError;
        ulong COSPPIs;
        int CardNum;
        /// <summary>
        /// Allocated with each instance: ten Form1.TCOSData slots.
        /// </summary>
        private Form1.TCOSData[] CardData = new Form1.TCOSData[10];

        public IRQThread()
        {
        }

        private void IRQThreadProc()
        {
            // Retrieve the error status
            LastError = Marshal.GetLastWin32Error();
            ReportError();
        }

        void ReportError()
        {

        }
    }
}
