using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Users, their groups and the groups' rights.
    public class UsersTests : IDisposable
    {
        public UsersTests()
        {
            Ui.Init();
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void AUserAddedToAGroupLosesTheRightTakenFromTheGroup()
        {
            Db.Fresh();
            DataManip.EditRecord("insert into slujiteli (pk, is_del, reg_number, mime, fime) values (2, 0, '0R2', 'Мария', 'Петрова')");

            var users = new UsersForm();
            Ui.Messages(() => users.Show());
            Ui.Find<TabControl>(users, "tabControl1").SelectedIndex = 1;   // Добави потребител
            Ui.Find<TextBox>(users, "textUser").Text = "maria";
            Ui.Find<TextBox>(users, "textPass1").Text = "1234";
            Ui.Find<TextBox>(users, "textPass2").Text = "1234";
            Ui.Find<ComboBox>(users, "comboSlujiteli").SelectedIndex = 0;
            Assert.Equal(new[] { "Потребителят е създаден." }, Ui.Messages(() => Ui.Find<Button>(users, "buttonDobavi").PerformClick()));

            var groups = new GroupPotr();
            groups.Show();
            Ui.Find<TextBox>(groups, "textGrupa").Text = "Касиери";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(groups, "buttonAdd").PerformClick()));
            Ui.Find<ListBox>(groups, "listGroups").SelectedItem = "Касиери";
            Ui.Find<ListBox>(groups, "listBoxIzvyn").SelectedItem = "maria";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(groups, "buttonAddPotr").PerformClick()));
            Assert.Equal(new object[] { "maria" }, Ui.Find<ListBox>(groups, "listBoxVlizashti").Items.Cast<object>());

            var prava = new PravaDostypForm();
            Ui.Messages(() => prava.Show());
            Ui.Find<ListBox>(prava, "listUserGroups").SelectedItem = "Касиери";
            Ui.Messages(() => Ui.Find<Button>(prava, "buttonGiveAll").PerformClick());
            TreeView tree = Ui.Find<TreeView>(prava, "treeModuli");
            TreeNode skriti = tree.Nodes[0].Nodes[6].Nodes[1];   // Други / Достъп до скрити документи: 7R2
            Assert.Empty(Ui.Messages(() => tree.SelectedNode = skriti));
            DataGridView grid = Ui.Find<DataGridView>(prava, "dataPrava");
            Assert.Equal("7R2P1", grid.Rows[0].Cells[0].Value);
            Assert.Equal(true, grid.Rows[0].Cells[2].Value);
            Assert.Empty(Ui.Messages(() => grid.Rows[0].Cells[2].Value = false));

            // What checkPrava counts for this user: the right, through the user's group.
            string rightOfMaria = "select count(*) from potrebiteli_grupi pg, potr_grupi_prava pgp, vidove_prava vp, potrebiteli p where pgp.potr_grupi_fk = pg.pk and pgp.vidove_prava_fk = vp.pk and vp.kod = '{0}' and p.potr_grupi_fk = pg.pk and p.\"USER\" = 'maria' and pgp.is_del = '0'";
            Assert.Equal(0, DataManip.SelectInt(string.Format(rightOfMaria, "7R2P1")));
            Assert.True(DataManip.SelectInt(string.Format(rightOfMaria, "7R1P1")) > 0);
        }
    }
}
