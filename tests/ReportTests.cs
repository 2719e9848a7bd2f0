/*
 * Fills the tables behind a delivery invoice with one linked set of rows, sets the global delivery
 * key, opens the invoice form and checks the text its report viewer shows. That text holds the
 * report file, the parameter values built from the rows, and the selection formula that limits the
 * report to the delivery. Each test starts with Ui.Init and Db.Fresh and ends with Ui.CloseAll,
 * which hides the forms left open.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // A report form on rows the test writes, read through the report viewer stand-in.
    public class ReportTests : IDisposable
    {
        public ReportTests()
        {
            Ui.Init();
            Db.Fresh();
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void TheDeliveryInvoiceShowsTheInvoiceAndItsPartiesFromTheDatabase()
        {
            DataManip.EditRecord("update or insert into kontragenti (pk, is_del, ime) values (1, 0, 'Доставчик')");
            DataManip.EditRecord("insert into firmi (pk, is_del, ime, vidove_firmi_fk, kontragenti_fk) values (1, 0, 'Доставчик', 4, 1)");
            DataManip.EditRecord("insert into nasha_firma_info (pk, is_del, ime, vidove_firmi_fk) values (1, 0, 'Евтелин', 1)");
            DataManip.EditRecord("insert into smetki (pk, is_del, smetki_za_plashtane) values (1, 0, 120)");
            DataManip.EditRecord("insert into dostavki (pk, is_del, data, smetki_fk, kontragenti_fk) values (1, 0, '10.12.2026', 1, 1)");
            DataManip.EditRecord("insert into mol_kontr (pk, is_del, ime, kontragenti_fk) values (1, 0, 'Иван Петров', 1)");
            DataManip.EditRecord("insert into mol_nashi (pk, is_del, ime) values (1, 0, 'Мария Иванова')");
            DataManip.EditRecord("insert into fakturi (pk, is_del, nomer, data, smetki_fk, nachini_plashtane_fk, izd_bulstat, izd_dds_nomer, izd_adres, izd_grad, " +
                "pol_bulstat, pol_dds_nomer, pol_adres, pol_grad, pol_mol_fk, izd_mol_fk, usloviq, priel, systavil) values (1, 0, '123', '10.12.2026', 1, 1, " +
                "'111222333', 'BG111222333', 'ул. Шипка 1', 'Варна', '444555666', 'BG444555666', 'бул. Витоша 2', 'София', 1, 1, 'Доставчик ООД', 'Иван', 'Мария')");
            // The form finds the delivery to print through this global, so it has to be set before
            // the form opens.
            GlobalVars.DostFaktura.dostPK = 1;

            var form = new DostFaktForm();
            // Messages answers every message box with OK and returns the box texts, so an empty
            // list means that loading opened no box at all.
            Assert.Empty(Ui.Messages(() => form.Show()));
            // Find with true also searches nested controls; index 0 takes the first match.
            string shown = form.Controls.Find("crystalReportViewer1", true)[0].Text;

            Assert.Contains("Danychna_Faktura_Dost.rpt", shown);
            // The invoice number '123' appears padded to ten digits. nachin_plashtane and
            // osn_nachislqvane_dds come from rows this test does not insert.
            foreach (string parameter in new[] { "FakturaNomer = 0000000123", "pol_ime = ET \"Евтелин\"", "izd_ime = Доставчик ООД",
                "izd_eik = 111222333", "pol_grad = София", "nachin_plashtane = В брой", "pol_mol = Иван Петров", "izd_mol = Мария Иванова",
                "osn_nachislqvane_dds = Не се начислява ДДС." })
            {
                Assert.Contains(parameter, shown);
            }
            Assert.Contains("{dostavki.pk} = 1", shown);
        }
    }
}
