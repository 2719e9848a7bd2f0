/*
 * Checks the licence form on a machine with no licence; the constructor deletes the licence
 * registry subtree before each test, and the false argument means a missing subtree is not an
 * error. One test expects the form to show this machine's hardware key and not to open the login
 * form. The other enters a malformed serial and then one encrypted for a different key, expecting
 * one message for each and no licence values written.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace EvteLin.Tests
{
    public class StartTests : IDisposable
    {
        const string LicenceKey = "software\\Belmevel Soft";

        public StartTests()
        {
            Ui.Init();
            Registry.LocalMachine.DeleteSubKeyTree(LicenceKey, false);
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void WithoutLicenceTheLicenceFormShowsThisMachinesKeyAndNoLogin()
        {
            var form = new SerialNumberForm();
            // DoEvents lets the messages queued by Show run while Messages is still answering
            // boxes.
            var messages = Ui.Messages(() => { form.Show(); Application.DoEvents(); });

            Assert.Empty(messages);
            Assert.Equal(new HardwareManagement().getUniqueID(), Ui.Find<TextBox>(form, "textUniqueKey").Text);
            Assert.DoesNotContain(Ui.OpenForms(), f => f is DB_Login);
        }

        [Fact]
        public void ASerialNotValidForThisMachineIsRefusedAndNothingIsWritten()
        {
            var form = new SerialNumberForm();
            form.Show();
            // A serial of the right form, but made for another machine's key.
            string otherMachines = Crypting.EncryptString("koce/0000-0000-0000-0000/01.01.2026/31.12.2099", "0000-0000-0000-0000");
            foreach (string serial in new[] { "1234-5678", otherMachines })
            {
                Ui.Find<TextBox>(form, "textSerial").Text = serial;
                var messages = Ui.Messages(() => Ui.Find<Button>(form, "buttonEnter").PerformClick());

                Assert.Single(messages);
            }
            // OpenSubKey returns null when the key is missing, so this check also relies on the
            // form having created the license key.
            Assert.Empty(Registry.LocalMachine.OpenSubKey(LicenceKey + "\\FENNEREL ERP\\license").GetValueNames());
            Assert.DoesNotContain(Ui.OpenForms(), f => f is DB_Login);
        }
    }
}
