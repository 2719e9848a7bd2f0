/*
 * UI tests that drive the WinForms screens for users, user groups and access rights against a
 * database reset by Db.Fresh at the start of each test. Each test fills controls found by name
 * through Ui.Find, clicks buttons with PerformClick inside Ui.Messages and asserts on the messages
 * that returns, on grid and list contents and on rows read back through DataManip. The constructor
 * runs Ui.Init before each test and Dispose closes every form afterwards, so no form carries over
 * between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Users, their groups and the groups' rights.
    public class UsersTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Ui.Init runs once per test.
        /// </summary>
        public UsersTests()
        {
            Ui.Init();
        }

        /// <summary>
        /// xUnit calls Dispose after each test, so forms left open by one test do not show up in
        /// the next test's Ui.OpenForms.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void AUserAddedToAGroupLosesTheRightTakenFromTheGroup()
        {
            Db.Fresh();
            // Adds an employee for the new user to be linked to through comboSlujiteli.
            DataManip.EditRecord("insert into slujiteli (pk, is_del, reg_number, mime, fime) values (2, 0, '0R2', 'Мария', 'Петрова')");

            var users = new UsersForm();
            // Showing the form is wrapped in Ui.Messages even though its result is discarded.
            Ui.Messages(() => users.Show());
            Ui.Find<TabControl>(users, "tabControl1").SelectedIndex = 1;   // Добави потребител
            Ui.Find<TextBox>(users, "textUser").Text = "maria";
            Ui.Find<TextBox>(users, "textPass1").Text = "1234";
            Ui.Find<TextBox>(users, "textPass2").Text = "1234";
            Ui.Find<ComboBox>(users, "comboSlujiteli").SelectedIndex = 0;
            // Creating the user must produce exactly this one confirmation message and nothing
            // else.
            Assert.Equal(new[] { "Потребителят е създаден." }, Ui.Messages(() => Ui.Find<Button>(users, "buttonDobavi").PerformClick()));

            var groups = new GroupPotr();
            groups.Show();
            Ui.Find<TextBox>(groups, "textGrupa").Text = "Касиери";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(groups, "buttonAdd").PerformClick()));
            // The group and the outside user must both be selected before buttonAddPotr is
            // clicked.
            Ui.Find<ListBox>(groups, "listGroups").SelectedItem = "Касиери";
            Ui.Find<ListBox>(groups, "listBoxIzvyn").SelectedItem = "maria";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(groups, "buttonAddPotr").PerformClick()));
            // After the add, maria is the only member listed for the group.
            Assert.Equal(new object[] { "maria" }, Ui.Find<ListBox>(groups, "listBoxVlizashti").Items.Cast<object>());

            var prava = new PravaDostypForm();
            Ui.Messages(() => prava.Show());
            Ui.Find<ListBox>(prava, "listUserGroups").SelectedItem = "Касиери";
            // Granting every right to the group first means that unticking one right below leaves
            // that right as the only difference.
            Ui.Messages(() => Ui.Find<Button>(prava, "buttonGiveAll").PerformClick());
            TreeView tree = Ui.Find<TreeView>(prava, "treeModuli");
            // The node is reached by position, so reordering the tree's nodes would break this
            // path.
            TreeNode preocenka = tree.Nodes[0].Nodes[2].Nodes[2];   // Номенклатури / Преоценка на стока: 3R3
            Assert.Empty(Ui.Messages(() => tree.SelectedNode = preocenka));
            DataGridView grid = Ui.Find<DataGridView>(prava, "dataPrava");
            // The first grid row is the right with code 3R3P1, and its third column holds the
            // granted flag, ticked by the give-all step.
            Assert.Equal("3R3P1", grid.Rows[0].Cells[0].Value);
            Assert.Equal(true, grid.Rows[0].Cells[2].Value);
            // Unticking the flag must raise no message.
            Assert.Empty(Ui.Messages(() => grid.Rows[0].Cells[2].Value = false));

            // Logged in as maria, the goods screen no longer opens the revaluation of a good.
            GlobalVars.potrebiteli.UserPK = DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = 'maria'");
            // One good is needed so the goods grid has a row to select before buttonPreocenka is
            // clicked.
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime, kod) values (1, 0, '0R1', 'Ориз', '1')");
            var stoki = new StokiForm();
            Ui.Messages(() => stoki.Show());
            Ui.Messages(() => Ui.Find<Button>(stoki, "buttonMake").PerformClick());
            DataGridView goods = Ui.Find<DataGridView>(stoki, "dataGridSpravka");
            goods.CurrentCell = goods.Rows[0].Cells["STOKA_IME"];
            Ui.Messages(() => Ui.Find<Button>(stoki, "buttonPreocenka").PerformClick());
            // With the right removed from maria's group, the click leaves no preocenkaForm open.
            Assert.Empty(Ui.OpenForms().OfType<preocenkaForm>());
        }

        [Fact]
        public void APasswordIsKeptOnlyAsItsHashAndTheChangedOneLetsTheUserIn()
        {
            Db.Fresh();
            var users = new UsersForm();
            Ui.Messages(() => users.Show());
            Ui.Find<TabControl>(users, "tabControl1").SelectedIndex = 2;   // Смяна на парола
            Ui.Find<ComboBox>(users, "comboPotrebitel").Text = "admin";
            Ui.Find<TextBox>(users, "textStaraParola").Text = "admin";
            Ui.Find<TextBox>(users, "textNovaParola").Text = "5678";
            Ui.Find<TextBox>(users, "textNovaParola2").Text = "5678";
            Assert.Equal(new[] { "Паролата е променена успешно." }, Ui.Messages(() => Ui.Find<Button>(users, "buttonChange").PerformClick()));
            // The stored value must not contain the plain new password.
            Assert.DoesNotContain("5678", DataManip.SelectString("select parola from potrebiteli where \"USER\" = 'admin'"));

            Ui.Find<TabControl>(users, "tabControl1").SelectedIndex = 1;   // Добави потребител
            Ui.Find<TextBox>(users, "textUser").Text = "maria";
            Ui.Find<TextBox>(users, "textPass1").Text = "1234";
            Ui.Find<TextBox>(users, "textPass2").Text = "1234";
            Ui.Find<ComboBox>(users, "comboSlujiteli").SelectedIndex = 0;
            Ui.Messages(() => Ui.Find<Button>(users, "buttonDobavi").PerformClick());
            // The same holds for a password set when a user is created.
            Assert.DoesNotContain("1234", DataManip.SelectString("select parola from potrebiteli where \"USER\" = 'maria'"));

            var login = new User_Login();
            Ui.Messages(() => login.Show());
            // Only the password field is filled, and the changed password from above is entered.
            Ui.Find<TextBox>(login, "textBox1").Text = "5678";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(login, "button1").PerformClick()));
            // A successful login raises no message and leaves one NashaFirmaInfoForm open.
            Assert.Single(Ui.OpenForms().OfType<NashaFirmaInfoForm>());
        }

        [Fact]
        public void TheRightsGridShowsTheChosenGroupAndViewingItWritesNothing()
        {
            Db.Fresh();
            // A second group with no rights, used to check that the grid follows the selected
            // group.
            DataManip.EditRecord("insert into potrebiteli_grupi (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Касиери')");
            var prava = new PravaDostypForm();
            Ui.Messages(() => prava.Show());
            ListBox groups = Ui.Find<ListBox>(prava, "listUserGroups");
            groups.SelectedItem = "Администратори";
            TreeView tree = Ui.Find<TreeView>(prava, "treeModuli");
            Assert.Empty(Ui.Messages(() => tree.SelectedNode = tree.Nodes[0].Nodes[2].Nodes[2]));   // 3R3
            DataGridView grid = Ui.Find<DataGridView>(prava, "dataPrava");
            Assert.Equal(true, grid.Rows[0].Cells[2].Value);
            // After the right was viewed in the grid there is still exactly one row linking a
            // group to code 3R3P1, so viewing wrote nothing.
            Assert.Equal(1, DataManip.SelectInt("select count(*) from potr_grupi_prava pgp, vidove_prava vp where pgp.vidove_prava_fk = vp.pk and vp.kod = '3R3P1'"));

            Assert.Empty(Ui.Messages(() => groups.SelectedItem = "Касиери"));
            // The same grid row now shows the flag unticked, because the grid reloads for Касиери,
            // which was given no rights.
            Assert.Equal(false, grid.Rows[0].Cells[2].Value);
        }
    }
}
