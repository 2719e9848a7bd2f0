/*
 * Starts the Windows Forms application and runs a SerialNumberForm as its main window, so the
 * process exits when that form closes.
 */
using System;
using System.Windows.Forms;

namespace EvteLin
{
    static class Program
    {
        public static string programName = "FENNEREL ERP";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            SerialNumberForm loginForm = new SerialNumberForm();
            Application.Run(loginForm);
        }
    }
}
