/*
 * Drives the partner screens the way a user would and checks both the message boxes they show and
 * the rows they leave in the database. Each test starts from a freshly built database and its own
 * UI setup, and ends by closing every open form. Forms are shown, their controls are looked up by
 * name through Ui.Find, and buttons are clicked inside Ui.Messages or Ui.Answering, which return
 * the texts of the message boxes raised on the way. Answering also replies Yes to each of those
 * boxes. Helpers build the groups tree and a seeded phone book so that several tests can share the
 * same setup.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Partners: their groups tree (GroupKontr), KontragentForm, the phone book and bank accounts.
    public class KontragentiTests : IDisposable
    {
        /// <summary>
        /// Init comes before Fresh, so the UI helpers are ready before any form loads data from the
        /// rebuilt database.
        /// </summary>
        public KontragentiTests()
        {
            Ui.Init();
            Db.Fresh();
        }

        /// <summary>
        /// Closes every form a test opened, including ones opened indirectly such as BankiForm, so
        /// that no form carries over into the next test.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// Reuses the groups form if one is already open, so successive calls grow the same tree.
        /// The new group goes under the node whose text is roditel, and the click must raise no
        /// message box. For example, after a fresh start, adding "Дребно" under "0R1. Без група"
        /// gives "0R2. Дребно".
        /// </summary>
        static GroupKontr addGroup(string ime, string roditel)
        {
            GroupKontr form = Ui.OpenForms().OfType<GroupKontr>().SingleOrDefault() ?? new GroupKontr();
            // Showing the form runs inside Messages so that any box raised while the tree loads is
            // collected rather than left blocking.
            Ui.Messages(() => form.Show());
            Ui.Find<TreeView>(form, "treeStoki").SelectedNode = node(form, roditel);
            Ui.Find<TextBox>(form, "textElement").Text = ime;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            return form;
        }

        /// <summary>
        /// Searches only the root, its children and its grandchildren, which is enough for the
        /// three levels the tests build. It returns null when no node has that text and throws if
        /// two nodes share it.
        /// </summary>
        static TreeNode node(GroupKontr form, string text)
        {
            TreeNode root = Ui.Find<TreeView>(form, "treeStoki").Nodes[0];
            return new[] { root }.Concat(root.Nodes.Cast<TreeNode>()).Concat(root.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())).SingleOrDefault(n => n.Text == text);
        }

        /// <summary>
        /// Calls a protected Control method such as OnEnter through reflection, which fires that
        /// control's event as if the user had caused it.
        /// </summary>
        static void raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void APartnerIsSavedInAGroupWithAPhoneAndABankAccount()
        {
            // Creates group 2, "0R2. Едро", which the partner is then put into and which the
            // kontragenti_vid_fk check expects.
            addGroup("Едро", "0R1. Без група");
            var kontr = new KontragentForm();
            var tel = new telefonenUkazForm();
            var smetki = new BankSmetkiKontrForm();
            // All three forms are driven inside one Answering call, so the expected list holds
            // every box in the order the steps raise them, ending with the save confirmation and
            // its result.
            var messages = Ui.Answering(DialogResult.Yes, () =>
            {
                kontr.Show();
                Ui.Find<TabControl>(kontr, "tabMain").SelectedIndex = 1;
                Ui.Find<ComboBox>(kontr, "comboKontrIme").Text = "Мелница ООД";
                Ui.Find<ComboBox>(kontr, "comboVidKontr").SelectedIndex = 1;
                Ui.Find<ComboBox>(kontr, "comboVid").SelectedItem = "0R2. Едро";
                Ui.Find<Button>(kontr, "button2").PerformClick();

                tel.Show();
                TabControl tabs = Ui.Find<TabControl>(tel, "tabControl1");
                tabs.SelectedIndex = 1;
                Ui.Find<TextBox>(tel, "textImeL").Text = "Иван";
                Ui.Find<TextBox>(tel, "textImeF").Text = "Петров";
                Ui.Find<Button>(tel, "buttonSaveLice").PerformClick();
                tabs.SelectedIndex = 2;
                // Selecting a tab by index does not by itself run the phones tab's Enter handling,
                // so it is raised here before comboLice is used; index 0 is the contact saved just
                // before.
                raise(tabs.SelectedTab, "OnEnter", EventArgs.Empty);
                Ui.Find<ComboBox>(tel, "comboLice").SelectedIndex = 0;
                Ui.Find<TextBox>(tel, "textTelefon").Text = "0888123456";
                Ui.Find<Button>(tel, "buttonSaveTelefon").PerformClick();
                tabs.SelectedIndex = 3;
                Ui.Find<Button>(tel, "buttonLoad").PerformClick();

                smetki.Show();
                // The banks form is opened from the accounts form and then found among the open
                // forms. The bank added there can then be picked in comboBanki once the banks form
                // is closed.
                Ui.Find<Button>(smetki, "btnBanki").PerformClick();
                BankiForm banki = Ui.OpenForms().OfType<BankiForm>().Single();
                Ui.Find<TextBox>(banki, "textIme").Text = "Банка ДСК";
                Ui.Find<Button>(banki, "buttonBankAdd").PerformClick();
                banki.Close();
                Ui.Find<ComboBox>(smetki, "comboBanki").SelectedItem = "Банка ДСК";
                Ui.Find<ComboBox>(smetki, "comboKontragent").SelectedItem = "Мелница ООД";
                Ui.Find<MaskedTextBox>(smetki, "maskedIban").Text = "BG80BNBG96611020345678";
                Ui.Find<Button>(smetki, "buttonSmetkaAdd").PerformClick();
                Ui.Find<Button>(smetki, "buttonSave").PerformClick();
            });

            Assert.Equal(new[] { "Контрагентът е добавен успешно.", "Лицето за връзка е регистрирано успешно.", "Телефонният номер е добавен успешно.",
                "Сигурни ли сте, че искате да запазите промените?", "Промените са извършени усешно." }, messages);
            long pk = DataManip.SelectInt64("select pk from kontragenti where ime = 'Мелница ООД'");
            Assert.Equal(2, DataManip.SelectInt64("select kontragenti_vid_fk from kontragenti where pk = " + pk));
            // Column 2 of the phones grid holds the number.
            Assert.Equal("0888123456", Ui.Find<DataGridView>(tel, "dataTelefoni").Rows[0].Cells[2].Value);
            Assert.Equal("BG80BNBG96611020345678", DataManip.SelectString("select s.iban from bankovi_smetki s, banki b where s.banki_fk = b.pk and b.ime = 'Банка ДСК' and s.kontragenti_fk = " + pk));
        }

        [Fact]
        public void APartnerInAGroupAfterADeletedOneIsEditedInItsOwnGroup()
        {
            // Group 2 was deleted: the partner's group 3 is second in the list.
            DataManip.EditRecord("insert into kontragenti_vid (pk, is_del, reg_number, ime) values (3, 0, '0R3', 'Дребно')");
            var kontr = new KontragentForm();
            var messages = Ui.Answering(DialogResult.Yes, () =>
            {
                kontr.Show();
                Ui.Find<TabControl>(kontr, "tabMain").SelectedIndex = 1;
                Ui.Find<ComboBox>(kontr, "comboKontrIme").Text = "Мелница ООД";
                // Group 2 has no row, so "0R3. Дребно" sits at position 1 in comboVid. Reading the
                // group from its position would store 2 instead of the expected 3.
                Ui.Find<ComboBox>(kontr, "comboVidKontr").SelectedIndex = 0;
                Ui.Find<ComboBox>(kontr, "comboVid").SelectedItem = "0R3. Дребно";
                Ui.Find<Button>(kontr, "button2").PerformClick();
                // Switches back to the list tab, loads the partner just saved from grid row 0 and
                // saves again, so the check covers the edit path and not only the first insert.
                Ui.Find<TabControl>(kontr, "tabMain").SelectedIndex = 0;
                Ui.Find<Button>(kontr, "buttonMake").PerformClick();
                DataGridView grid = Ui.Find<DataGridView>(kontr, "dataGridView1");
                grid.CurrentCell = grid.Rows[0].Cells[1];
                Ui.Find<Button>(kontr, "buttonZaredi").PerformClick();
                Ui.Find<Button>(kontr, "button2").PerformClick();
            });

            // Loading another partner asks for confirmation, which Answering answers Yes, before
            // the edit is saved.
            Assert.Equal(new[] { "Контрагентът е добавен успешно.", "Сигурни ли сте, че искате да заредите нов контрагент. Всички незапазени промени по текущия, ще бъдат изгубени.",
                "Промените в контрагента са регистрирани успешно." }, messages);
            Assert.Equal(3, DataManip.SelectInt64("select kontragenti_vid_fk from kontragenti where ime = 'Мелница ООД'"));
        }

        [Fact]
        public void AnAccountWithAnEmptyIbanIsRefused()
        {
            DataManip.EditRecord("insert into banki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Банка ДСК')");
            var smetki = new BankSmetkiKontrForm();
            smetki.Show();
            Ui.Find<ComboBox>(smetki, "comboBanki").SelectedItem = "Банка ДСК";
            Assert.Equal(new[] { "Не сте въвели IBAN на сметката." }, Ui.Messages(() => Ui.Find<Button>(smetki, "buttonSmetkaAdd").PerformClick()));
            // The refused account must not reach the grid either, not only raise the message.
            Assert.Empty(Ui.Find<DataGridView>(smetki, "dataGridBankSmetki").Rows);
        }

        [Fact]
        public void ASavedAccountRemovedBesideANewOneLeavesTheNewOneToBeSaved()
        {
            DataManip.EditRecord("insert into banki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Банка ДСК')");
            DataManip.EditRecord("insert into bankovi_smetki (pk, is_del, reg_number, ime, iban, banki_fk, nasha_kontr) values (1, 0, '0R1', 'Стара', 'BG11BNBG96611020345678', 1, 1)");
            var smetki = new BankSmetkiKontrForm();
            smetki.Show();
            Ui.Find<ComboBox>(smetki, "comboBanki").SelectedItem = "Банка ДСК";
            Ui.Find<MaskedTextBox>(smetki, "maskedIban").Text = "BG80BNBG96611020345678";
            Ui.Find<Button>(smetki, "buttonSmetkaAdd").PerformClick();
            DataGridView grid = Ui.Find<DataGridView>(smetki, "dataGridBankSmetki");
            // Row 0 is the account already stored in the database, while the new IBAN exists only
            // in the grid. Removing the stored one and saving must soft-delete it and still insert
            // the new one.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            Ui.Find<Button>(smetki, "buttonSmetkaRemove").PerformClick();
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(smetki, "buttonSave").PerformClick());
            Assert.Equal(new[] { "BG80BNBG96611020345678" }, DataManip.arrString("select iban from bankovi_smetki where is_del = 0"));
        }

        [Fact]
        public void ADeletedContactLeavesThePhoneBookAndTheOtherStays()
        {
            // Partner 3 gets two contacts that share the middle and last names, so only the first
            // name and the selected row tell them apart.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime) values (3, 0, '0R3', 'Мелница ООД')");
            foreach (string lice in new[] { "1, 0, '0R1', 'Иван'", "2, 0, '0R2', 'Мария'" })
                DataManip.EditRecord("insert into lica_za_vryzka (pk, is_del, reg_number, l_ime, b_ime, f_ime, kontragenti_fk) values (" + lice + ", 'Г.', 'Петрова', 3)");
            // kontrPK selects the partner whose contacts the phone book opens with.
            GlobalVars.TelUkazatel.kontrPK = 3;
            var tel = new telefonenUkazForm();
            tel.Show();
            DataGridView lica = Ui.Find<DataGridView>(tel, "dataLica");
            lica.CurrentCell = lica.Rows[1].Cells[1];
            Assert.Equal(new[] { "Сигурни ли сте, че искате да изтриете лицето за връзка \"Мария Г. Петрова\"?" },
                Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(tel, "buttonDeleteLice").PerformClick()));
            // The is_del values are concatenated with '' so they are read back as strings. "0 1"
            // means Иван is kept and only Мария, pk 2, is soft-deleted.
            Assert.Equal("0 1", string.Join(" ", DataManip.arrString("select is_del || '' l from lica_za_vryzka order by pk")));
            Assert.Equal(new object[] { "Иван Г. Петрова" }, lica.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
        }

        // The phone book on its phones tab, opened for partner 0R1 Клиент (phone 0888111111); partner
        // 0R3 Мелница ООД has phone 0888333333.
        static telefonenUkazForm phoneBook()
        {
            // Contact 1, Иван, belongs to partner 1 and has phone 0888111111. Contact 2, Мария,
            // belongs to partner 3 and has phone 0888333333.
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, reg_number, ime) values (3, 0, '0R3', 'Мелница ООД')");
            foreach (string lice in new[] { "1, 0, '0R1', 'Иван', 'Петров', 1", "2, 0, '0R2', 'Мария', 'Петрова', 3" })
                DataManip.EditRecord("insert into lica_za_vryzka (pk, is_del, reg_number, l_ime, f_ime, kontragenti_fk) values (" + lice + ")");
            foreach (string nomer in new[] { "1, 0, '0R1', '0888111111', 1", "2, 0, '0R2', '0888333333', 2" })
                DataManip.EditRecord("insert into telefoni_lica_vryzka (pk, is_del, reg_number, tel_nomer, lica_za_vryzka_fk) values (" + nomer + ")");
            GlobalVars.TelUkazatel.kontrPK = 1;
            var tel = new telefonenUkazForm();
            tel.Show();
            // Index 3 is the tab holding the phones grid.
            Ui.Find<TabControl>(tel, "tabControl1").SelectedIndex = 3;
            return tel;
        }

        static string phones(telefonenUkazForm tel)
        {
            // Sorting the numbers makes the result independent of the grid's row order, for
            // example "0888111111 0888333333".
            return string.Join(" ", Ui.Find<DataGridView>(tel, "dataTelefoni").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).OrderBy(p => p));
        }

        [Fact]
        public void ThePhonesOfThePartnerAskedForAreListed()
        {
            telefonenUkazForm tel = phoneBook();
            // Loading the phones of partner 3 directly must show only Мария's number and raise no
            // message box.
            Assert.Empty(Ui.Messages(() => tel.loadTelefonKontr(3)));
            Assert.Equal("0888333333", phones(tel));
        }

        [Fact]
        public void AllPartnersListEveryPhone()
        {
            telefonenUkazForm tel = phoneBook();
            // Index 0 in comboKontr must list the phones of every partner, which the test name
            // calls all partners.
            Ui.Find<ComboBox>(tel, "comboKontr").SelectedIndex = 0;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(tel, "buttonLoad").PerformClick()));
            Assert.Equal("0888111111 0888333333", phones(tel));
        }

        [Fact]
        public void ADeletedPhoneLeavesTheSameNumberOfAnotherContact()
        {
            telefonenUkazForm tel = phoneBook();
            // Adds a third phone with the same number as phone 1 but under contact 2, so deleting
            // by number instead of by record would remove both.
            DataManip.EditRecord("insert into telefoni_lica_vryzka (pk, is_del, reg_number, tel_nomer, lica_za_vryzka_fk) values (3, 0, '0R3', '0888111111', 2)");
            Ui.Find<Button>(tel, "buttonLoad").PerformClick();
            DataGridView grid = Ui.Find<DataGridView>(tel, "dataTelefoni");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(tel, "buttonPhoneDelete").PerformClick());
            // "1 0 0" means only phone 1 was soft-deleted, while the phone sharing its number and
            // Мария's own phone both stay.
            Assert.Equal("1 0 0", string.Join(" ", DataManip.arrString("select is_del || '' d from telefoni_lica_vryzka order by pk")));
        }

        [Fact]
        public void TheFirstGroupOfAnEmptyTreeIsAddedAsItsRoot()
        {
            // With every group row removed the tree is empty and no node is selected, so the added
            // group has no parent and must become the only root.
            DataManip.EditRecord("delete from kontragenti_vid");
            var form = new GroupKontr();
            Ui.Messages(() => form.Show());
            Ui.Find<TextBox>(form, "textElement").Text = "Клиенти";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            // Only the suffix is checked, so the assertion does not depend on which registration
            // number the new root receives.
            Assert.EndsWith(". Клиенти", Ui.Find<TreeView>(form, "treeStoki").Nodes.Cast<TreeNode>().Single().Text);
        }

        [Fact]
        public void AGroupIsAddedFilledAndDeletedWithItsSubgroups()
        {
            // Partner 3 starts in group 1 and appears in the lists as "0R3. Клиент".
            DataManip.EditRecord("insert into kontragenti (pk, is_del, reg_number, ime, kontragenti_vid_fk) values (3, 0, '0R3', 'Клиент', 1)");
            GroupKontr form = addGroup("Дребно", "0R1. Без група");
            // Квартални becomes "0R3" one level below Дребно, at the grandchild depth that node
            // can still reach.
            addGroup("Квартални", "0R2. Дребно");
            Assert.NotNull(node(form, "0R3. Квартални"));

            Ui.Find<TreeView>(form, "treeStoki").SelectedNode = node(form, "0R2. Дребно");
            ListBox izvyn = Ui.Find<ListBox>(form, "listBoxIzvyn");
            // Moves the partner from the list of partners outside the selected group into the list
            // of those inside it.
            izvyn.SelectedItem = "0R3. Клиент";
            Ui.Find<Button>(form, "buttonAddStoki").PerformClick();
            Assert.Equal(new[] { "0R3. Клиент" }, Ui.Find<ListBox>(form, "listBoxVlizashti").Items.Cast<string>());

            Ui.Find<TreeView>(form, "treeStoki").SelectedNode = node(form, "0R2. Дребно");
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonRemove").PerformClick()));
            Assert.Null(node(form, "0R2. Дребно"));
            // The count has no is_del filter, so 0 means both Дребно and its subgroup Квартални
            // were removed as rows, not just marked.
            Assert.Equal(0, DataManip.SelectInt("select count(*) from kontragenti_vid where pk > 1"));
            // The partner that was moved into the deleted group falls back to group 1.
            Assert.Equal(1, DataManip.SelectInt64("select kontragenti_vid_fk from kontragenti where pk = 3"));
        }
    }
}
