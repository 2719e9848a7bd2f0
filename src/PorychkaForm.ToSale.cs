/*
 * Turns a saved order into documents from one menu click: it first offers to create a delivery
 * with its lines and an order-to-delivery link, then offers to create a sale whose unit prices are
 * fetched again from the database and whose totals are recomputed. Both steps are keyed on the
 * invoice key stored with the order. Each step is refused when the order is unsaved or a document
 * for that invoice already exists. Order lines come from prodStoki, paired by index with the grid
 * rows that hold the unit and currency initials. After the sale is written, its key is put in
 * GlobalVars, the sale form is shown and this form closes.
 */
using System;
using System.Windows.Forms;
using static EvteLin.DataManip;

/*
 Porychka - dobavka - prodajba
 */

namespace EvteLin
{
    public partial class PorychkaForm : Form
    {
        /*
         * Dobavki
         */


        private void ProdajbaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both phases share this try, so an exception in the delivery phase also skips the
            // sale phase.
            try
            {
                /*
                * Dostavki
                */
                
                long x;
                long y;
                
                // Keys are found by the registration number before ". " in the combo text, for
                // example "00012. Name" gives "00012". Text without ". " makes IndexOf return -1,
                // and Substring then throws into the catch below.
                long kontragent = SelectInt64("select pk from kontragenti where reg_number = '" +
                    EscapeSql(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "'");

                long magazin = SelectInt64("select pk from magazini where reg_number = '" +
                    EscapeSql(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'");

                // oferta is the invoice key of the order whose key is in textNomer. It decides
                // whether a delivery or a sale already exists, and it is stored in both headers.
                long oferta = SelectInt64("select smetki_fk from porychki where pk = '" + EscapeSql(textNomer.Text) + "'");

                // Short-circuit order matters here: the question is asked only for a saved order
                // with no delivery for its invoice. Answering No shows nothing and moves on to the
                // sale phase.
                if (zapazena == true &&
                    dostavkiPoSmetka(oferta) == 0 &&
                    MessageBox.Show("Искате ли да създадете " +
                    "доставка по поръчката и да я запишете в базата данни?",
                    "Орион ERP", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // maxPK
                    x = pkGen("dostavki");
                    // The current user's key is looked up by user name and stored in the header.
                    y = SelectInt64("select pk from potrebiteli where \"USER\" = '" + EscapeSql(GlobalVars.potrebiteli.UserName) + "'");


                    // Values are positional and must follow the column order of "dostavki". The
                    // date and time come from the local clock, and the comma in the VAT text is
                    // turned into a dot.
                    EditRecord("insert into dostavki values ('" + x + "', '0', '" +
                        regGen("dostavki") + "', '" +
                        DateTime.Now.ToString("dd.MM.yyyy") + "', '" +
                        DateTime.Now.ToString("HH:mm:ss") + "', '" +
                        SelectInt64("select pk from kontragenti where reg_number = '" +
                        EscapeSql(comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". "))) + "'") +
                        "', '" +
                        SelectInt64("select pk from magazini where reg_number = '" +
                        EscapeSql(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'")
                        + "', null" + ", '0', '" +
                        doubleToString(smetkaTO) + "', '" +
                        doubleToString(obshto) + "', '" + 20 + "', '" +
                        EscapeSql(textStoinostDDS.Text.Replace(',', '.')) + "', '" +
                        SelectInt64("select pk from valuti where iniciali = '" +
                        EscapeSql(comboObshtoValuta.Text) + "'") + "', '" +
                        dateDeadLinePick.Text + "', '0', '" +
                        System.Convert.ToString(y) + "', '" +
                        SelectInt64("select pk from slujiteli where reg_number = '" +
                        EscapeSql(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'")
                        + "', '" + oferta + "', '" +
                        SelectInt64("select pk from rabotni_mesta where reg_number = '" +
                        EscapeSql(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". "))) + "'")
                        + "', '1');");

                    // The lines loop pairs prodStoki[i] with grid row i, so the two must have the
                    // same order and at least prodStokiCount rows.
                    long mernaEd, valutaPK;
                    for (int i = 0; i < prodStokiCount; i++)
                    {
                        // This finds the item's unit link by the unit initials shown in the grid
                        // row.
                        mernaEd = SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" +
                            prodStoki[i].stoka_fk + "' and me.iniciali = '" +
                            EscapeSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) +
                            "' and sme.merni_edinici_fk = me.pk");

                        valutaPK = SelectInt64("select pk from valuti where iniciali = '" +
                            EscapeSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'");

                        // Each line points to the new delivery header through x and takes its
                        // warehouse from comboSklad. Every line gets the same fixed note text.
                        EditRecord("insert into dostavki_list values ('" + pkGen("dostavki_list") + "', '0', '" +
                             regGen("dostavki_list") + "', '" + x + "', '" +
                             prodStoki[i].stoka_fk + "', '" +
                             SelectInt64("select pk from skaldove where reg_number = '" +
                             EscapeSql(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '" +
                             doubleToString(prodStoki[i].kolichestvo) + "', '" +
                             mernaEd + "', '" +
                             doubleToString(prodStoki[i].ed_cena) + "', '" +
                             doubleToString(prodStoki[i].ed_cena_dds) + "', '" +
                             0 + "', '" +
                             doubleToString(prodStoki[i].dds_procent) + "', '" +
                             doubleToString(prodStoki[i].cena) + "', '" +
                             doubleToString(prodStoki[i].cena_dds) + "', '" +
                             "Няма забележка', '" +
                             EscapeSql(prodStoki[i].serialNumber) + "', '" + valutaPK + "', '" +
                             doubleToString(prodStoki[i].to_procent) + "', '" +
                             doubleToString(prodStoki[i].cena_to) + "', '" +
                             doubleToString(prodStoki[i].cena_dds_to) + "')");
                    }

                    // A non-numeric order number makes this conversion throw, after the delivery
                    // and its lines are already written.
                    GlobalVars.Porychki.PorPK = Convert.ToInt64(textNomer.Text);

                    // The link row ties the order key to the delivery key x.
                    EditRecord("insert into PORYCHKA_DOSTAVKI_LINK values ('" +
                        pkGen("PORYCHKA_DOSTAVKI_LINK") + "', '0', '" +
                        regGen("PORYCHKA_DOSTAVKI_LINK") + "', '" +
                        GlobalVars.Porychki.PorPK + "', '" +
                        x + "')");
                }
                else if (zapazena == false)
                {
                    // This refusal is shown for an unsaved order, and the sale phase below shows
                    // it again.
                    MessageBox.Show("Офертата не е запазена." +
                        " Не можете да създадете продажба по незапазена оферта.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (dostavkiPoSmetka(oferta) > 0)
                {
                    // This is reached only for a saved order whose invoice already has a delivery.
                    MessageBox.Show("Вече съществува доставка по тази поръчка.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                /*
                * Prodajbi
                */

                double cenaTO = 0;
                double cenaDDSTO = 0;
                
                // Holds up to 100 recomputed lines. A larger prodStokiCount causes an index error
                // that ends in the catch below.
                StrucProdStoki[] prodStokiPr = new StrucProdStoki[100];

                // The sale is offered only when no sale row refers to the same invoice key.
                if (zapazena == true  &&
                    SelectInt("select count(*) from prodajbi where smetki_fk = '" + oferta + "'") == 0 &&
                    MessageBox.Show("Искате ли да създадете " +
                    "продажбата по поръчката и да я запишете в базата данни?",
                    "Орион ERP", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Each sale line copies the item, quantity, VAT percent, to_procent and serial
                    // from the order line. Only the unit price is fetched again.
                    for (int i = 0; i < prodStokiCount; i++)
                    {
                        long mernaEd = SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" +
                                prodStoki[i].stoka_fk + "' and me.iniciali = '" +
                                EscapeSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) +
                                "' and sme.merni_edinici_fk = me.pk");

                        prodStokiPr[i].stoka_fk = prodStoki[i].stoka_fk;
                        prodStokiPr[i].kolichestvo = prodStoki[i].kolichestvo;

                        // zaredi_cena prices the item for this counterparty, store, unit and
                        // quantity.
                        var m = SelectObject("select cena from zaredi_cena('" + prodStokiPr[i].stoka_fk +
                              "','" + kontragent + "','" +
                              magazin + "','" +
                              mernaEd + "','" +
                              doubleToString(prodStokiPr[i].kolichestvo) + "')");

                        // If no price is returned, the unit price becomes 0 and all amounts on the
                        // line are 0.
                        if (m != null)
                        {
                            prodStokiPr[i].ed_cena = Convert.ToDouble(m);
                        }
                        else
                        {
                            prodStokiPr[i].ed_cena = 0;
                        }

                        prodStokiPr[i].dds_procent = prodStoki[i].dds_procent;
                        // Worked example: ed_cena 10, quantity 3, VAT 20 and to_procent 5 give
                        // ed_cena_dds 12, cena 30, cena_dds 36, cena_to 28.5 and cena_dds_to 34.2.
                        prodStokiPr[i].ed_cena_dds = prodStokiPr[i].ed_cena +
                            prodStokiPr[i].ed_cena * prodStokiPr[i].dds_procent / 100;
                        prodStokiPr[i].cena = prodStokiPr[i].ed_cena * prodStokiPr[i].kolichestvo;
                        prodStokiPr[i].cena_dds = prodStokiPr[i].cena +
                            prodStokiPr[i].cena * prodStokiPr[i].dds_procent / 100;

                        prodStokiPr[i].to_procent = prodStoki[i].to_procent;
                        prodStokiPr[i].cena_to = prodStokiPr[i].cena -
                            prodStokiPr[i].cena * prodStokiPr[i].to_procent / 100;

                        prodStokiPr[i].cena_dds_to = prodStokiPr[i].cena_to + 
                                prodStokiPr[i].cena_to * prodStokiPr[i].dds_procent / 100;

                        prodStokiPr[i].serialNumber = prodStoki[i].serialNumber;

                        // The header totals are sums of the recomputed lines, not the totals shown
                        // on the order form.
                        cenaTO += prodStokiPr[i].cena_to;
                        cenaDDSTO += prodStokiPr[i].cena_dds_to;
                    }

                    // The sale key is taken before the header insert because the lines and the
                    // globals below need it.
                    long x1 = pkGen("prodajbi");
                    long y1 = SelectInt64("select pk from potrebiteli where \"USER\" = '" + EscapeSql(GlobalVars.potrebiteli.UserName) + "'");
                    // Values are positional for "prodajbi". cenaDDSTO - cenaTO is also written,
                    // which is 5.7 in the example above.
                    EditRecord("insert into prodajbi values ('" + 
                        x1 + "', '0', '" +
                        regGen("prodajbi") + "', '" +
                        DateTime.Now.ToString("dd.MM.yyyy") + "', '" +
                        DateTime.Now.ToString("HH:mm:ss") + "', '" +
                        kontragent + "', '" +
                        magazin + "', null" + ", '" +
                        0 + "', '" +
                        doubleToString(cenaTO) + "', '" +
                        doubleToString(cenaDDSTO) + "', '" +
                        EscapeSql(textStoinostDDS.Text.Replace(',', '.')) + "', '" +
                        doubleToString(cenaDDSTO - cenaTO) + "', '" +
                        SelectInt64("select pk from valuti where iniciali = '" +
                        EscapeSql(comboObshtoValuta.Text) + "'") + "', '" +
                        dateDeadLinePick.Text + "', '0', '" +
                        System.Convert.ToString(y1) + "', '" +
                        SelectInt64("select pk from slujiteli where reg_number = '" +
                        EscapeSql(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'") + "', '" +
                        oferta + "', '" +
                        SelectInt64("select pk from rabotni_mesta where reg_number = '" +
                        EscapeSql(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". "))) + "'") + "');");

                    // The unit key is looked up again per grid row, so the grid must still match
                    // prodStokiPr by index.
                    for (int i = 0; i < prodStokiCount; i++)
                    {
                        long mernaEd = SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '" +
                            prodStokiPr[i].stoka_fk + "' and me.iniciali = '" +
                            EscapeSql(dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString()) +
                            "' and sme.merni_edinici_fk = me.pk");

                        long valutaPK = SelectInt64("select pk from valuti where iniciali = '" +
                            EscapeSql(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "'");

                        // The per-unit tax written is ed_cena_dds - ed_cena, for example 12 - 10 =
                        // 2.
                        EditRecord("insert into prodajbi_list values ('" + pkGen("prodajbi_list") + "', '0', '" +
                            regGen("prodajbi_list") + "', '" + x1 + "', '" +
                            prodStokiPr[i].stoka_fk + "', '" +
                            SelectInt64("select pk from skaldove where reg_number = '" +
                            EscapeSql(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '" +
                            doubleToString(prodStokiPr[i].kolichestvo) + "', '" +
                            mernaEd + "', '" +
                            doubleToString(prodStokiPr[i].ed_cena) + "', '0','" +
                            doubleToString(prodStokiPr[i].ed_cena_dds - prodStokiPr[i].ed_cena) + "', '" +
                            doubleToString(prodStokiPr[i].ed_cena_dds) + "', '" +
                            doubleToString(prodStokiPr[i].dds_procent) + "', '" +
                            doubleToString(prodStokiPr[i].cena) + "', '" +
                            doubleToString(prodStokiPr[i].cena_dds) + "', '" +
                            "Няма забележка', '" +
                            EscapeSql(prodStokiPr[i].serialNumber) + "', '" + valutaPK + "', '" +
                            doubleToString(prodStokiPr[i].to_procent) + "', '" +
                            doubleToString(prodStokiPr[i].cena_to) + "', '" +
                            doubleToString(prodStokiPr[i].cena_dds_to) + "')");
                    }


                    // These globals are set before ProdajbaForm is constructed, so they are in
                    // place when it starts.
                    GlobalVars.Prodajbi.kontragent = comboKontragent.Text;
                    GlobalVars.Prodajbi.nova = false;
                    GlobalVars.Prodajbi.staraProdPK = x1;


                    ProdajbaForm prodaPorych = new ProdajbaForm();
                    prodaPorych.Show();
                    GlobalVars.mainVars.pokajiMain = false;
                    // Closing happens only after every sale row is written. An exception before
                    // this point leaves the form open.
                    this.Close();
                }
                else if (zapazena == false)
                {
                    // Same refusal as in the delivery phase, so an unsaved order sees it twice in
                    // one click.
                    MessageBox.Show("Офертата не е запазена." +
                        " Не можете да създадете продажба по незапазена оферта.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (SelectInt("select count(*) from prodajbi where smetki_fk = '" +
                        oferta + "'") > 0)
                {
                    MessageBox.Show("Вече съществува продажба по тази оферта.", "Орион Системи",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Rows written before an exception are not removed by this handler. Only the
                // message is shown.
                MessageBox.Show(ex.Message, "Орион ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form dispose runs in both cases.
            base.Dispose(disposing);
        }
    }
}
