/*
 * Gates start-up on a license kept under a registry key in HKEY_LOCAL_MACHINE. On load it reads a
 * machine ID from HardwareManagement into unikalenHard. If the stored license values pass their
 * checks, it records today's date and opens DB_Login while hiding itself. Otherwise it shows the
 * ID in textUniqueKey so a serial can be typed. buttonEnter_Click then checks that serial against
 * the same ID, writes the license values and opens DB_Login. Closing this form ends the whole
 * application through SerialNumberForm_FormClosed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvteLin
{
    public partial class SerialNumberForm : Form
    {
        private HardwareManagement hardMG = new HardwareManagement();
        /// <summary>
        /// Machine ID set in SerialNumberForm_Load; buttonEnter_Click passes it to Crypting both
        /// when reading the typed serial and when encrypting the values it stores.
        /// </summary>
        string unikalenHard;

        public SerialNumberForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Minimizes and drops the taskbar entry instead of closing, because a close would fire
        /// SerialNumberForm_FormClosed and exit the application under DB_Login.
        /// </summary>
        private void hideForm()
        {
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
        }

        private void SerialNumberForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Opened read-only only to test that the vendor key exists; when it is missing it
                // is created from the LocalMachine root.
                RegistryKey registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft");
                if (registry == null)
                {
                    registry = Registry.LocalMachine;
                    registry.CreateSubKey("software\\Belmevel Soft");
                }

                // A missing product subkey is treated as a first run: the product and license
                // subkeys are created and only the ID is shown.
                registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft\\FENNEREL ERP");
                if (registry == null)
                {
                    // Reopened with writable true, since creating a subkey under a read-only
                    // handle is refused.
                    registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft", true);
                    registry.CreateSubKey("FENNEREL ERP");
                    registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft\\FENNEREL ERP", true);
                    registry.CreateSubKey("license");

                    unikalenHard = hardMG.getUniqueID();
                    textUniqueKey.Text = unikalenHard;
                }
                else
                {
                    registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft\\FENNEREL ERP\\license");
                    bool testNeeded = true;
                    String serial;
                    bool blocked = false;

                    unikalenHard = hardMG.getUniqueID();

                    // A license key with no values means no serial was ever entered, so the else
                    // branch just shows the ID.
                    if(registry.GetValueNames().Length != 0)
                    {
                        // The stored unique_key must decrypt back to the current machine ID, which
                        // ties the license to this machine.
                        if (unikalenHard != EvteLin.Crypting.DecryptString(registry.GetValue("unique_key").ToString(), unikalenHard))
                        {
                            testNeeded = false;
                        }

                        DateTime eddata = DateTime.Today;
                        // ot_data and do_data hold text in dd.MM.yyyy form; Split('.') gives day,
                        // month and year at indexes 0, 1 and 2, which the constructor takes in
                        // reverse order.
                        serial = Crypting.DecryptString(registry.GetValue("ot_data").ToString(), unikalenHard);
                        string[] subserial = serial.Split('.');
                        DateTime dodata = new DateTime(Convert.ToInt32(subserial[2]), Convert.ToInt32(subserial[1]), Convert.ToInt32(subserial[0]));
                        
                        // Together with the check on do_data, the license passes only when the
                        // ot_data date is on or before today and the do_data date is on or after
                        // today.
                        if (DateTime.Today < dodata)
                        {
                            testNeeded = false;
                        }

                        serial = Crypting.DecryptString(registry.GetValue("do_data").ToString(), unikalenHard);
                        string[] subserial2 = serial.Split('.');
                        DateTime otdata = new DateTime(Convert.ToInt32(subserial2[2]), Convert.ToInt32(subserial2[1]), Convert.ToInt32(subserial2[0]));
                        if (DateTime.Today > otdata)
                        {
                            testNeeded = false;
                        }

                        if (testNeeded && ! blocked)
                        {

                            registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft\\FENNEREL ERP\\license", true);
                            registry.SetValue("posledno_data", Crypting.EncryptString(DateTime.Today.ToString("dd.MM.yyyy"), unikalenHard));

                            DB_Login loginForm = new DB_Login();
                            loginForm.Show();
                            hideForm();
                        }
                        else if (!testNeeded && !blocked)
                        {
                            // Any failed check shows the machine ID so a new serial can be
                            // entered.
                            textUniqueKey.Text = unikalenHard;
                        }
                        else if (blocked)
                        {
                            labelBlocked.Text = "БЛОКИРАН";
                            textUniqueKey.Text = unikalenHard;
                        }
                    }
                    else
                    {
                        unikalenHard = hardMG.getUniqueID();
                        textUniqueKey.Text = unikalenHard; 
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing value name (GetValue gives null, so ToString throws) or
                // a malformed date land here; the form stays open.
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SerialNumberForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens with an empty serial or while labelBlocked holds text.
                if ((textSerial.Text != "")&&(labelBlocked.Text == ""))
                {
                    // The decrypted serial must split on '/' into at least four parts: a fixed
                    // marker, the machine ID, then the ot_data and do_data dates that the load
                    // check later parses as dd.MM.yyyy; fewer parts throw and reach the catch.
                    string[] serialTest = Crypting.DecryptString(textSerial.Text, unikalenHard).Split('/');
                    if (serialTest[0] == "koce")
                    {
                        RegistryKey registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft\\FENNEREL ERP\\license", true);
                        if (serialTest[1] == unikalenHard)
                        {
                            // Each value is encrypted with the machine ID before it is stored,
                            // matching how SerialNumberForm_Load decrypts them.
                            registry.SetValue("unique_key", Crypting.EncryptString(serialTest[1], unikalenHard));
                            registry.SetValue("ot_data", Crypting.EncryptString(serialTest[2], unikalenHard));
                            registry.SetValue("do_data", Crypting.EncryptString(serialTest[3], unikalenHard));
                            registry.SetValue("blokiran", Crypting.EncryptString("ok", unikalenHard));
                            registry.SetValue("posledno_data", Crypting.EncryptString(DateTime.Today.ToString("dd.MM.yyyy"), unikalenHard));

                            registry = Registry.LocalMachine.OpenSubKey("software\\Belmevel Soft\\FENNEREL ERP\\license", true);
                            registry.SetValue("posledno_data", Crypting.EncryptString(DateTime.Today.ToString("dd.MM.yyyy"), unikalenHard));

                            DB_Login loginForm = new DB_Login();
                            loginForm.Show();
                            hideForm();
                        }
                        else
                        {
                            MessageBox.Show("Въведеният от вас сериен номер е невалиден. Моля опитайте пак.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Въведеният от вас сериен номер е невалиден. Моля опитайте пак.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex софт грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing fires SerialNumberForm_FormClosed, which exits the application.
            Close();
        }
    }
}
