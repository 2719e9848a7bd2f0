/*
 * Tests MoloveNashiForm against a database that the constructor seeds with one employee (pk 1, reg
 * number 0R1), so comboSlujitel has an item at index 0. The first fact adds two MOLs and answers
 * Yes to the save question. It checks the mol_nashi rows and a reopened grid, then loads the first
 * row, renames it and saves again, expecting the same two reg numbers and no third row. The second
 * fact shows that adding after a load with no row selected inserts a new MOL.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // Our company's MOLs (MoloveNashiForm), which the documents print as the issuer's MOL.
    public class MoloveNashiTests : IDisposable
    {
        public MoloveNashiTests()
        {
            Ui.Init();
            Db.Fresh();
            // The employee is stored with an EGN, unlike the second MOL added below.
            DataManip.EditRecord("update or insert into slujiteli (pk, is_del, reg_number, mime, fime, egn) values (1, 0, '0R1', 'Петя', 'Димова', '8001011234')");
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void TwoMolsAddedAndSavedAreOfferedToTheDocuments()
        {
            var form = new MoloveNashiForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The second MOL has an empty EGN, so the add button must accept a blank EGN without a
            // message.
            foreach (string[] mol in new[] { new[] { "Мария Колева", "7505051234" }, new[] { "Петя Димова", "" } })
            {
                Ui.Find<ComboBox>(form, "comboSlujitel").SelectedIndex = 0;
                Ui.Find<TextBox>(form, "textIme").Text = mol[0];
                Ui.Find<TextBox>(form, "textEGN").Text = mol[1];
                Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            }
            // The save click is made through Ui.Answering with Yes; its result must be exactly the
            // confirmation question checked next.
            var messages = Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());

            Assert.Equal("Сигурни ли сте, че искате да запазите промените в базата данни?", messages.Single());
            // Reg numbers follow the order of adding, 0R1 then 0R2, and the SQL joins each with
            // its name as "reg. name".
            Assert.Equal(new[] { "0R1. Мария Колева", "0R2. Петя Димова" }, DataManip.arrString("select reg_number||'. '||ime mol from mol_nashi where is_del = 0 order by pk"));
            form.Close();
            form = new MoloveNashiForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // A newly built form must show both saved names in column 1 of dataGridMOL.
            Assert.Equal(new[] { "Мария Колева", "Петя Димова" }, Ui.Find<DataGridView>(form, "dataGridMOL").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

            // A saved MOL loaded back, renamed and saved again.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonLoad").PerformClick()));
            Assert.Equal("Мария Колева", Ui.Find<TextBox>(form, "textIme").Text);
            // Loading also sets comboSlujitel to the employee seeded in the constructor, shown as
            // reg number, dot and name.
            Assert.Equal("0R1. Петя Димова", Ui.Find<ComboBox>(form, "comboSlujitel").Text);
            Ui.Find<TextBox>(form, "textIme").Text = "Мария Петрова";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // Still two rows, with 0R1 renamed, so an add after a load edits that MOL instead of
            // inserting one.
            Assert.Equal(new[] { "0R1. Мария Петрова", "0R2. Петя Димова" }, DataManip.arrString("select reg_number||'. '||ime mol from mol_nashi where is_del = 0 order by pk"));
        }

        [Fact]
        public void AMolAddedAfterALoadWithNoRowIsSavedAsANewMol()
        {
            var form = new MoloveNashiForm();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The grid is empty, so there is no row to load; the result of the click is not
            // checked.
            Ui.Messages(() => Ui.Find<Button>(form, "buttonLoad").PerformClick());
            Ui.Find<ComboBox>(form, "comboSlujitel").SelectedIndex = 0;
            Ui.Find<TextBox>(form, "textIme").Text = "Мария Колева";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonAdd").PerformClick()));
            Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "buttonSave").PerformClick());
            // Exactly one row is expected, holding the typed name.
            Assert.Equal(new[] { "Мария Колева" }, DataManip.arrString("select ime from mol_nashi where is_del = 0"));
        }
    }
}
