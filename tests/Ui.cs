using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvteLin.Tests
{
    // Helpers that drive the program's forms as a user would.
    public static class Ui
    {
        static Ui()
        {
            // The registry (the licence, the ODBC keys) of the tests is a folder of their own.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evtelin-tests-registry-" + Guid.NewGuid().ToString("N")));
            // The ODBC data sources key that an ODBC install holds on Windows.
            Registry.LocalMachine.CreateSubKey(@"software\odbc\odbc.ini");
        }

        [ThreadStatic] static Timer guard;
        static int answering;

        public static void Init()
        {
            if (guard == null)
            {
                // A message box that opens outside Messages/Answering (from an event that a test sets
                // off indirectly) is answered OK, so that it cannot hold the whole run.
                guard = new Timer { Interval = 500 };
                guard.Tick += (s, e) =>
                {
                    if (answering > 0) return;
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible) f.DialogResult = DialogResult.OK;
                };
                guard.Start();
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the action; each message box it opens is answered with the given result from a
        /// timer on the UI thread. Returns the texts of the boxes.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            FieldInfo textField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        texts.Add((string)textField.GetValue(f));
                        f.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            answering++;
            try { action(); }
            finally { answering--; timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static List<string> Messages(Action action)
        {
            return Answering(DialogResult.OK, action);
        }

        /// <summary>
        /// Runs the action; the first form of type T that it shows (a modal dialog) is handed to
        /// fill from a timer on the UI thread.
        /// </summary>
        public static void Filling<T>(Action<T> fill, Action action) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    fill(form);
                }
            };
            timer.Start();
            answering++;
            try { action(); }
            finally { answering--; timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// What has reached the fiscal device stand-in's file, once something came and nothing more
        /// came for half a second (10 s at the most).
        /// </summary>
        public static byte[] Arrived(string file)
        {
            long length = 0;
            for (int i = 0, quiet = 0; i < 200 && quiet < 10; i++)
            {
                System.Threading.Thread.Sleep(50);
                long now = new System.IO.FileInfo(file).Length;
                quiet = now > 0 && now == length ? quiet + 1 : 0;
                length = now;
            }
            return System.IO.File.ReadAllBytes(file);
        }

        /// <summary>
        /// Whether the database connection that a form keeps in its field "con" is closed.
        /// </summary>
        public static bool ConnectionClosed(Form form)
        {
            var con = (System.Data.Odbc.OdbcConnection)form.GetType().GetField("con", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return con.State == System.Data.ConnectionState.Closed;
        }

        public static IEnumerable<Form> OpenForms()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
        }

        /// <summary>
        /// Hides the forms a test left open. They are not closed: closing the login and main forms
        /// ends the application (Application.Exit), and the next tests with it.
        /// </summary>
        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Hide();
            }
        }
    }
}
