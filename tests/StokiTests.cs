/*
 * Drives the goods screen and the forms it opens through the Ui helpers, then checks both the
 * message-box texts and the rows left in the database. The constructor seeds one unit with
 * initials 'бр.' and a company row, and sets user key 1. Dispose only hides the forms, so later
 * lookups pick forms by visibility. The helper save types a new good on the edit tab and returns
 * the texts of the boxes its save click raises; listed rebuilds the report on the list tab and
 * returns the single row for a name. Other tests reach MinNalichnostiForm's barcode search and
 * limits, the units form, the group picker, revaluation, and the model slots of a technical visit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Goods: StokiForm with its group picker, the barcode search of another screen, revaluation,
    // the models of a technical visit.
    public class StokiTests : IDisposable
    {
        public StokiTests()
        {
            // Starts the message-box guard timer; it must run before any form can raise a box
            // outside Messages or Answering.
            Ui.Init();
            // Runs before the seed inserts, because those and the tests below use fixed primary
            // keys such as 1, 5 and 7.
            Db.Fresh();
            // Unit key 1 with initials 'бр.' is the text that save types into comboMerna_ed for
            // every good it registers.
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (1, 0, '0R1', 'брой', 'бр.')");
            // TillTests inserts the same company row before it registers a good on StokiForm.
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, ime, dds_nomer) values (1, 0, 'Евтелин', 'няма')");
            GlobalVars.potrebiteli.UserPK = 1;
        }

        public void Dispose()
        {
            // Forms are hidden, not closed, so they stay in Application.OpenForms; Ui.OpenForms
            // filters on Visible so later tests don't pick them up.
            Ui.CloseAll();
        }

        static StokiForm openStoki()
        {
            var form = new StokiForm();
            // Shown inside Messages so that a box raised while the form loads is answered OK
            // instead of blocking the test.
            Ui.Messages(() => form.Show());
            return form;
        }

        /// <summary>
        /// Fields set before the call, such as a price or barcodes added to the list, remain on the
        /// form and are saved with the name; kod may be empty.
        /// </summary>
        static List<string> save(StokiForm form, string ime, string kod)
        {
            Ui.Find<TabControl>(form, "tabArr").SelectedIndex = 1;
            Ui.Find<ComboBox>(form, "comboStoki").Text = ime;
            Ui.Find<TextBox>(form, "textKod").Text = kod;
            // The unit is always 'бр.', so a test that needs another unit fills the form itself
            // instead of calling this helper.
            Ui.Find<ComboBox>(form, "comboMerna_ed").Text = "бр.";
            // The returned list holds one text per box, so a test can assert exactly one success
            // message or one refusal.
            return Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick());
        }

        static DataGridViewRow listed(StokiForm form, string ime)
        {
            Ui.Find<TabControl>(form, "tabArr").SelectedIndex = 0;
            // buttonMake refills dataGridSpravka from the database, so the row reflects what the
            // save wrote.
            Ui.Find<Button>(form, "buttonMake").PerformClick();
            // Single throws when the name is missing or listed twice, so each call also asserts
            // that the name is unique in the list.
            return Ui.Find<DataGridView>(form, "dataGridSpravka").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["STOKA_IME"].Value.ToString() == ime);
        }

        [Fact]
        public void AGoodSavedWithAUnitABarcodeAndAPriceIsFoundByItsBarcode()
        {
            StokiForm form = openStoki();
            Ui.Find<TabControl>(form, "tabArr").SelectedIndex = 1;
            Ui.Find<TextBox>(form, "txtCena").Text = "2.50";
            Ui.Find<TextBox>(form, "txtBarkod").Text = "3800000000017";
            Ui.Find<Button>(form, "btnAddBarkod").PerformClick();
            // The price and barcode were entered before save, which fills the name, code and unit
            // and then clicks save.
            Assert.Equal(new[] { "Стоката е регистрирана успешно." }, save(form, "Брашно", "101"));

            DataGridViewRow row = listed(form, "Брашно");
            Assert.Equal("3800000000017", row.Cells["BARKOD"].Value);
            // The CENA cell holds a double, so 2.5 matches the typed "2.50".
            Assert.Equal(2.5, row.Cells["CENA"].Value);

            var min = new MinNalichnostiForm();
            Ui.Messages(() => min.Show());
            TextBox find = Ui.Find<TextBox>(min, "textFind");
            find.Text = "3800000000017";
            // OnKeyPress is protected, so it is called through reflection; '\r' stands for the
            // Enter key that starts the barcode search.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(find, new object[] { new KeyPressEventArgs('\r') });
            // The search must select the good in the form "registration number. name", built here
            // from the listed row's STOKA_REG.
            Assert.Equal(row.Cells["STOKA_REG"].Value + ". Брашно", Ui.Find<ComboBox>(min, "comboStoki").Text);
        }

        [Fact]
        public void TwoBarcodesAddedToAGoodWithABarcodeAreBothSaved()
        {
            StokiForm form = openStoki();
            Ui.Find<TabControl>(form, "tabArr").SelectedIndex = 1;
            Ui.Find<TextBox>(form, "txtBarkod").Text = "3800000000017";
            Ui.Find<Button>(form, "btnAddBarkod").PerformClick();
            save(form, "Брашно", "101");
            // Setting the current cell picks the row that buttonLoad loads for editing.
            Ui.Find<DataGridView>(form, "dataGridSpravka").CurrentCell = listed(form, "Брашно").Cells["STOKA_IME"];
            // Any confirmation that loading raises is answered Yes.
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonLoad").PerformClick());
            foreach (string barkod in new[] { "3800000000024", "3800000000031" })
            {
                Ui.Find<TextBox>(form, "txtBarkod").Text = barkod;
                Ui.Find<Button>(form, "btnAddBarkod").PerformClick();
            }
            // After a load, the save click must report changes written rather than a new
            // registration.
            Assert.Equal(new[] { "Промените са записани успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // The whole barkod table is compared, so this also proves the first barcode was not
            // written a second time.
            Assert.Equal(new[] { "3800000000017", "3800000000024", "3800000000031" }, DataManip.arrString("select barkod from barkod order by barkod"));
        }

        [Fact]
        public void TheListIsFilteredByANameWithAnApostrophe()
        {
            StokiForm form = openStoki();
            // An empty code is passed; the quotes in the name must also survive the insert.
            save(form, "Кафе 'Арабика'", "");
            save(form, "Чай", "");
            // Called only to fill the grid (and check that Чай is there) before the filter is
            // typed.
            listed(form, "Чай");
            // The filter starts with an apostrophe and is applied as the text changes, without
            // another buttonMake click.
            Ui.Find<TextBox>(form, "textImeFilter").Text = "'Араб";
            Assert.Equal(new[] { "Кафе 'Арабика'" }, Ui.Find<DataGridView>(form, "dataGridSpravka").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["STOKA_IME"].Value.ToString()));
        }

        /// <summary>
        /// Seeds good 1 with its base unit link 1 and a limit of min 2 and max 10 for warehouse 1.
        /// </summary>
        [Fact]
        public void ALimitIsListedWithItsMaximumAndLoadedForEditWithItsGood()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Брашно')");
            DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (1, 0, 1, 1, 1)");
            DataManip.EditRecord("insert into min_max_nalichnosti (pk, is_del, stoki_fk, skladove_fk, min_kolichestvo, max_kolichestvo, stoki_merni_ed_fk) values (1, 0, 1, 1, 2, 10, 1)");
            var min = new MinNalichnostiForm();
            Assert.Empty(Ui.Messages(() => min.Show()));
            DataGridView grid = Ui.Find<DataGridView>(min, "dataGridNalichnosti");
            // Columns are checked by position: column 5 holds the maximum as a double (10.0),
            // column 6 the unit initials.
            Assert.Equal(new object[] { 10.0, "бр." }, new[] { grid.Rows[0].Cells[5].Value, grid.Rows[0].Cells[6].Value });
            grid.CurrentCell = grid.Rows[0].Cells[2];
            // Loading the chosen row must raise no box and fill comboStoki with the good.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(min, "buttonLoad").PerformClick()));
            Assert.Equal("0R1. Брашно", Ui.Find<ComboBox>(min, "comboStoki").Text);
        }

        [Fact]
        public void ANewLimitIsListedWithTheGoodAndUnitItWasAddedFor()
        {
            DataManip.EditRecord("insert into merni_edinici (pk, is_del, reg_number, ime, iniciali) values (2, 0, '0R2', 'килограм', 'кг')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (1, 0, '0R1', 'Брашно')");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (2, 0, '0R2', 'Захар')");
            // Each string gives pk, is_del, stoki_fk, merni_edinici_fk, osnovna: good 1 has 'бр.'
            // as base and 'кг' beside it, good 2 only 'бр.' as base.
            foreach (string sm in new[] { "1, 0, 1, 1, 1", "2, 0, 1, 2, 0", "3, 0, 2, 1, 1" })
                DataManip.EditRecord("insert into stoki_merni_ed (pk, is_del, stoki_fk, merni_edinici_fk, osnovna) values (" + sm + ")");
            var min = new MinNalichnostiForm();
            Assert.Empty(Ui.Messages(() => min.Show()));
            Ui.Find<ComboBox>(min, "comboStoki").SelectedItem = "0R2. Захар";
            Ui.Find<CheckBox>(min, "checkVsichki").Checked = true;
            Ui.Find<TextBox>(min, "textMin").Text = "5";
            // Adding must raise no box; the later save is answered Yes to its confirmation.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(min, "buttonAdd").PerformClick()));
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(min, "buttonSave").PerformClick());
            min.Close();
            // A new form reads the limits back from the database rather than from the first form's
            // grid.
            min = new MinNalichnostiForm();
            Assert.Empty(Ui.Messages(() => min.Show()));
            DataGridViewRow row = Ui.Find<DataGridView>(min, "dataGridNalichnosti").Rows.Cast<DataGridViewRow>().Single();
            // Exactly one row must exist, naming Захар with 'бр.', the unit of good 2, not the
            // 'кг' that only good 1 has.
            Assert.Equal(new object[] { "Захар", "бр." }, new[] { row.Cells[2].Value, row.Cells[6].Value });
        }

        [Fact]
        public void AUnitAddedFromTheGoodsScreenIsTheUnitOfANewGood()
        {
            StokiForm form = openStoki();
            Ui.Find<TabControl>(form, "tabArr").SelectedIndex = 1;
            // The units form opens without blocking, so it is found among the visible forms after
            // the click returns.
            Ui.Find<Button>(form, "buttonOpenMerniEd").PerformClick();
            StokiMerniEdForm units = Ui.OpenForms().OfType<StokiMerniEdForm>().Single();
            Ui.Find<TextBox>(units, "textIme").Text = "килограм";
            Ui.Find<TextBox>(units, "textIniciali").Text = "кг";
            Ui.Find<Button>(units, "buttonADD").PerformClick();
            // button1 stores the unit; its boxes are answered Yes and the success text must be
            // among them.
            Assert.Contains("Мерната единица беше запаметена успешно.", Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(units, "button1").PerformClick()));
            Ui.Find<Button>(units, "buttonClose").PerformClick();

            // The edit tab is still selected; the save helper is not used because it would type
            // 'бр.' as the unit.
            Ui.Find<ComboBox>(form, "comboStoki").Text = "Брашно";
            // The combo must already offer the new 'кг' for the unit query at the end to return
            // it.
            Ui.Find<ComboBox>(form, "comboMerna_ed").SelectedItem = "кг";
            Assert.Equal(new[] { "Стоката е регистрирана успешно." }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            Assert.Equal("кг", DataManip.SelectString("select me.iniciali from stoki s, stoki_merni_ed sm, merni_edinici me where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.ime = 'Брашно'"));
        }

        [Fact]
        public void AGoodAndItsGroupArePickedInTheGroupsTree()
        {
            // Group 5 has parent 1, and good 7 belongs to group 5.
            DataManip.EditRecord("insert into stoki_vid (pk, is_del, reg_number, ime, roditel_fk) values (5, 0, '0R5', 'Хлебни', 1)");
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime, stoki_vid_fk) values (7, 0, '0R7', 'Хляб', 5)");
            StokiForm form = openStoki();
            Ui.Find<TabControl>(form, "tabArr").SelectedIndex = 1;
            Ui.Find<Button>(form, "buttonFindGroup").PerformClick();
            ProdajbaStokiGroup picker = Ui.OpenForms().OfType<ProdajbaStokiGroup>().Single();
            TreeView tree = Ui.Find<TreeView>(picker, "treeGrupi");
            // The group is looked for among the children of the first top node, which is where a
            // group with parent 1 is expected.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "0R5. Хлебни");
            ListBox goods = Ui.Find<ListBox>(picker, "listStoki");
            // Choosing the group must fill listStoki with exactly its one good.
            Assert.Equal(new[] { "0R7. Хляб" }, goods.Items.Cast<string>());
            goods.SelectedIndex = 0;
            Ui.Find<Button>(picker, "buttonIzberi").PerformClick();

            // The picker leaves the chosen good in GlobalVars.Prodajbi.stokaTree and the group's
            // text in textGrupa.
            Assert.Equal("0R7. Хляб", GlobalVars.Prodajbi.stokaTree);
            Assert.Equal("0R5. Хлебни", Ui.Find<TextBox>(form, "textGrupa").Text);
            save(form, "Питка", "");
            // The new good Питка takes the picked group's key 5; SelectInt64 makes the comparison
            // a long.
            Assert.Equal(5, DataManip.SelectInt64("select stoki_vid_fk from stoki where ime = 'Питка'"));
        }

        [Fact]
        public void ASecondGoodWithTheSameNameIsRefused()
        {
            StokiForm form = openStoki();
            save(form, "Захар", "200");
            // The codes differ (200 and 201), so the refusal rests on the name alone.
            Assert.Equal(new[] { "Вече съществува стока с такова име, моля въведете ново име на стоката." }, save(form, "Захар", "201"));
            Assert.Equal(1, DataManip.SelectInt("select count(*) from stoki where ime = 'Захар'"));
        }

        [Fact]
        public void ARevaluationChangesThePriceOfTheGoodChosenInTheList()
        {
            StokiForm form = openStoki();
            // The price is typed before save switches to the edit tab; the field keeps it.
            Ui.Find<TextBox>(form, "txtCena").Text = "3";
            save(form, "Ориз", "");
            // The grid control is kept; listed refills the same control, so the current cell set
            // next points at the refreshed row.
            DataGridView grid = Ui.Find<DataGridView>(form, "dataGridSpravka");
            grid.CurrentCell = listed(form, "Ориз").Cells["STOKA_IME"];
            // The revaluation form opens without blocking and is found among the visible forms.
            Ui.Find<Button>(form, "buttonPreocenka").PerformClick();
            preocenkaForm preocenka = Ui.OpenForms().OfType<preocenkaForm>().Single();
            // The old price shows as "3", not "3.00".
            Assert.Equal("3", Ui.Find<TextBox>(preocenka, "textStaraCena").Text);
            Ui.Find<TextBox>(preocenka, "textNovaCena").Text = "3.60";
            Ui.Messages(() => Ui.Find<Button>(preocenka, "buttonSave").PerformClick());

            // Listing again reads the new price 3.6 back from the database as a double.
            Assert.Equal(3.6, listed(form, "Ориз").Cells["CENA"].Value);
        }

        [Fact]
        public void AModelChosenOnAVisitIsSavedByItsKeyWithItsSerial()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (7, 0, '0R7', 'Сплит')");
            // Serial row 1 belongs to good 7 with ser_pravila 'S-7'.
            DataManip.EditRecord("insert into serial_nums (pk, is_del, reg_number, stoki_fk, ser_pravila) values (1, 0, '0R1', 7, 'S-7')");
            DataManip.EditRecord("insert into tehnichesko_poseshtenie (pk, is_del, reg_number, otgovornik) values (1, 0, '0R1', 'Иван')");
            // The form is opened for visit key 1.
            var form = new TehPoseshtenieInfForm(1);
            Ui.Messages(() => form.Show());
            Ui.Find<ComboBox>(form, "comboVYN_TQLO_M1_FK").SelectedItem = "0R7. Сплит";
            Assert.Equal(new[] { "Промените са записани успешено!" }, Ui.Messages(() => Ui.Find<Button>(form, "buttonSave").PerformClick()));
            // The SQL joins model key and serial with a space, so model 7 and serial S-7 give "7
            // S-7".
            Assert.Equal("7 S-7", DataManip.SelectString("select vyn_tqlo_m1_fk||' '||vyn_tqlo_s1_fk from teh_pos_model_list where teh_pos_fk = 1"));
        }

        [Fact]
        public void AVisitWithEmptyModelSlotsOpensWithItsModel()
        {
            DataManip.EditRecord("insert into stoki (pk, is_del, reg_number, ime) values (7, 0, '0R7', 'Сплит')");
            DataManip.EditRecord("insert into tehnichesko_poseshtenie (pk, is_del, reg_number, otgovornik) values (1, 0, '0R1', 'Иван')");
            // Only the first model slot is filled, with the text '7'; the other slots stay empty.
            DataManip.EditRecord("insert into teh_pos_model_list (pk, is_del, reg_number, teh_pos_fk, vyn_tqlo_m1_fk) values (1, 0, '0R1', 1, '7')");
            var form = new TehPoseshtenieInfForm(1);
            // Opening with empty slots must raise no box and still select the model in the first
            // combo.
            Assert.Empty(Ui.Messages(() => form.Show()));
            Assert.Equal("0R7. Сплит", Ui.Find<ComboBox>(form, "comboVYN_TQLO_M1_FK").SelectedItem);
        }
    }
}
