/*
 * Lists the orders dated between the two chosen dates with their firm, shop, sum, currency and the
 * yes/no texts for paid and closed, and loads a double-clicked order into PorychkaForm. The query,
 * headers and widths go to SpravkaPeriodForm, whose grid the double-click handler reads. The
 * handler passes the order's key through GlobalVars.Porychki, opens PorychkaForm and then closes
 * this screen.
 */
namespace EvteLin {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The orders made between two dates; a double-clicked order is loaded into PorychkaForm.
    /// </summary>
    public class SpravkaPorychki : SpravkaPeriodForm {
        public SpravkaPorychki() : base("SpravkaPorychki", "Справка поръчки", "dataPorychki",
            "select p.pk, p.data, k.ime kontragent, m.ime magazin, p.smetka_dds, v.iniciali valuta, pl.text_bg platena, pr.text_bg prikliuchena " +
            "from porychki p join kontragenti k on p.kontragenti_fk = k.pk join magazini m on p.magazini_fk = m.pk join valuti v on p.valuti_fk = v.pk " +
            "left join yes_no pl on pl.pk = p.platena left join yes_no pr on pr.pk = p.prikliuchena " +
            "where p.is_del = 0 and p.data between ? and ? order by p.pk",
            new[] { "Номер", "Дата", "Контрагент", "Магазин", "Сума", "Вал.", "Платена", "Приключена" },
            new[] { 75, 70, 150, 100, 75, 35, 60, 70 }) {
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.dataPorychki_CellDoubleClick);
        }

        private void dataPorychki_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            try {
                // RowIndex is -1 on the header row, so a double-click there asks nothing.
                if (e.RowIndex > -1 && MessageBox.Show("Искате ли да заредите избраната от вас поръчка?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    GlobalVars.Porychki.nova = false;
                    // Cell 0 holds p.pk, the first column of the select, shown as "Номер";
                    // Convert.ToInt64 takes whatever numeric type the driver returns.
                    GlobalVars.Porychki.staraPorPK = Convert.ToInt64(this.grid.Rows[e.RowIndex].Cells[0].Value);
                    PorychkaForm frm = new PorychkaForm();
                    frm.Show();
                    // The order takes this screen's place; the main form waits for it.
                    GlobalVars.mainVars.pokajiMain = false;
                    this.Close();
                }
            } catch (Exception X) {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
