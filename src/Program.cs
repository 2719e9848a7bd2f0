using System;
using System.Windows.Forms;

namespace EvteLin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoginForm2 loginForm = new LoginForm2();
            Application.Run(loginForm);
			if (GlobalVars.LoginSuccesfull == true) 
			{
				Application.Run(new MainForm());
			}
        }
    }
}
