/*
 * Drives the program's start-up forms and its main window through xUnit facts, each run between
 * Ui.Init in the constructor and Ui.CloseAll in Dispose. The first fact walks DB_Login, User_Login
 * and NashaFirmaInfoForm in turn. It finds each next form in Ui.OpenForms and clicks its button,
 * then checks that Form1 is open and that the company row and the user name were stored. The other
 * facts check that the database password is absent from the program's assembly, that a wrong
 * password is refused, and that every menu entry of Form1 opens one screen and hands back to the
 * main form when it closes. Every fact that touches the database calls Db.Fresh first, because
 * GlobalVars and DataManip are static and shared between facts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Behind the licence: the database form, the user login, our company's details, the main form.
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so this runs before every fact.
        /// </summary>
        public MainFormTests()
        {
            Ui.Init();
        }

        /// <summary>
        /// xUnit calls this after each fact, pairing it with the Ui.Init in the constructor.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void ANewDatabaseLeadsThroughTheLoginAndOurCompanyToTheMainForm()
        {
            string path = Db.Fresh();
            var login = new DB_Login();
            // The result of showing DB_Login is not checked; only the OK click below must give an
            // empty result.
            Ui.Messages(() => login.Show());
            Ui.Find<TextBox>(login, "textBaza").Text = path;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(login, "buttonOK").PerformClick()));

            // Single fails if the OK click opened no User_Login or more than one.
            User_Login user = Ui.OpenForms().OfType<User_Login>().Single();
            // The user combo must already hold admin on a fresh database, because no user or
            // password is typed before button1 is clicked.
            Assert.Equal("admin", Ui.Find<ComboBox>(user, "comboUsers").Text);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(user, "button1").PerformClick()));

            NashaFirmaInfoForm firma = Ui.OpenForms().OfType<NashaFirmaInfoForm>().Single();
            Ui.Find<TextBox>(firma, "textIme").Text = "Евтелин";
            Ui.Find<TextBox>(firma, "textBulstat").Text = "123456789";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(firma, "buttonOK").PerformClick()));

            Assert.Single(Ui.OpenForms().OfType<Form1>());
            // No VAT number was typed, so this expects the form to store "няма" in dds_nomer for
            // the row saved under the typed name.
            Assert.Equal("няма", DataManip.SelectString("select dds_nomer from nasha_firma_info where ime = 'Евтелин'"));
            Assert.Equal("admin", GlobalVars.potrebiteli.UserName);
        }

        [Fact]
        public void TheDatabasePasswordIsReadFromTheSettingsAndNotHeldInTheProgram()
        {
            // The fourth line (index 3) of conf/DataBase.fennerel is taken as the password.
            string password = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "conf/DataBase.fennerel")[3];
            // ISO-8859-1 maps each byte to exactly one char, so every byte of the assembly file is
            // turned into text and none are lost.
            string program = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(typeof(DB_Login).Assembly.Location));
            // Joining with "\0" gives the UTF-16 little-endian layout that a string literal has in
            // an assembly, for characters below 256; "ab" becomes "a\0b".
            Assert.DoesNotContain(string.Join("\0", password.ToCharArray()), program);
        }

        [Fact]
        public void AWrongPasswordKeepsTheUserAtTheLogin()
        {
            Db.Fresh();
            var user = new User_Login();
            user.Show();
            Ui.Find<TextBox>(user, "textBox1").Text = "грешна";
            var messages = Ui.Messages(() => Ui.Find<Button>(user, "button1").PerformClick());

            // Exactly one result is expected, and it must mention "Паролата".
            Assert.Contains("Паролата", messages.Single());
            Assert.Empty(Ui.OpenForms().OfType<Form1>());
            Assert.Empty(Ui.OpenForms().OfType<NashaFirmaInfoForm>());
        }

        [Fact]
        public void TheQuickSaleAndTheBarcodeRevisionOpenOnANewDatabase()
        {
            Db.Fresh();
            // The user name is set directly because Form1 is shown without going through
            // User_Login.
            GlobalVars.potrebiteli.UserName = "admin";
            var main = new Form1();
            main.Show();
            // Only the first dropdown level of each top-level group is taken, and the query is
            // lazy, so it runs again on each pass of the loop.
            var entries = Ui.Find<MenuStrip>(main, "menuStrip").Items.OfType<ToolStripMenuItem>().SelectMany(g => g.DropDownItems.OfType<ToolStripMenuItem>());
            foreach (string text in new[] { "Бърза продажба", "Ревизия по баркод" })
            {
                // Single also fails if two entries share the same text.
                Assert.Empty(Ui.Messages(() => entries.Single(e => e.Text == text).PerformClick()));
                // The screen just opened must be the only form in Ui.OpenForms; it is closed
                // before the next entry is clicked.
                Ui.Messages(() => Ui.OpenForms().Single().Close());
            }
        }

        [Fact]
        public void EachMenuEntryOpensItsScreenAndClosingItBringsTheMainFormBack()
        {
            Db.Fresh();
            // The shop, workplace, warehouse and employee that conf/Nomenclatures.fennerel names.
            DataManip.EditRecord("update or insert into magazini (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Център')");
            // Each seeded row has pk 1 and reg number 0R1, and the workplace and warehouse point
            // to shop 1.
            DataManip.EditRecord("update or insert into rabotni_mesta (pk, is_del, reg_number, rab_mqsto_nomer, magazini_fk) values (1, 0, '0R1', 1, 1)");
            DataManip.EditRecord("update or insert into skaldove (pk, is_del, reg_number, ime, adres, grad, magazini_fk) values (1, 0, '0R1', 'Склад', 'ул. Рила 1', 'София', 1)");
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime) values (1, 0, '0R1', 'Иван', 'Петров')");
            // The client of conf/NomenclaturesHipermarket.fennerel, which the till opens with.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime, klient_dost) values (1, 0, '0R1', 'Клиент', 1)");
            var main = new Form1();
            main.Show();
            MenuStrip menu = Ui.Find<MenuStrip>(main, "menuStrip");
            // foreach casts each item to ToolStripMenuItem, so a separator or any other item type
            // in the menu throws InvalidCastException.
            foreach (ToolStripMenuItem group in menu.Items)
            {
                foreach (ToolStripMenuItem entry in group.DropDownItems)
                {
                    var messages = Ui.Messages(() => entry.PerformClick());
                    Form screen = Ui.OpenForms().Single();
                    // The entry's text and the joined results form the failure text, so a failing
                    // entry can be identified.
                    Assert.True(messages.Count == 0, entry.Text + ": " + string.Join(" | ", messages));
                    Assert.NotSame(main, screen);
                    Ui.Messages(() => screen.Close());
                    // Closing a screen must leave the main form visible.
                    Assert.True(main.Visible, entry.Text);
                }
            }
        }
    }
}
