/*
 * Handles the order form's events: choosing a stoka fills its units, a price with its currency and
 * a T.O. value; resizing lays out the grid, buttons and panel; choosing a kontragent can enable
 * the stoka list; removing a row recalculates totals; saving writes the order. The stoka and save
 * handlers share the form's Command field and its connection con, opening the connection when it
 * is closed and closing it after their queries. Combo items are read as a reg number followed by
 * ". ", and the text before that separator goes into the SQL. Saving branches on
 * GlobalVars.Porychki.nova: a new order inserts smetki, porychki and one porychki_fk row per
 * product, while an existing one updates smetki and porychki, marks its porychki_fk rows with
 * is_del '1' and inserts them again. The stoka, remove and save handlers catch any exception and
 * show its message in an error box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class PorychkaForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs when a stoka is chosen. It fills the unit list, then, if a unit ends up selected,
        /// looks up a price in four steps from most to least specific and selects that price's
        /// currency, and finally fills the T.O. field.
        /// </summary>
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The shared Command's connection may have been closed by an earlier handler, so
                // it is reopened before the first query.
                if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();

                this.Text = "Нова поръчка номер: " + textNomer.Text + " - " + comboStoki.Text;

                // Unit initials for the stoka whose reg_number is the text before the first ". "
                // in comboStoki, e.g. "123. Name" gives "123". Only units and links with is_del
                // '0' count. If the text has no ". ", IndexOf returns -1, Substring throws and the
                // catch shows the error.
                Command.CommandText = "Select a.iniciali ini from merni_edinici a, stoki_merni_ed b, stoki c where b.merni_edinici_fk = a.pk and a.is_del = '0' and b.is_del = '0' and b.stoki_fk = c.pk and c.reg_number ='" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' order by c.ime";

                OdbcDataReader Reader = Command.ExecuteReader();

                // Cleared first so units of the previously chosen stoka do not remain in the list.
                comboMerniEd.Items.Clear();
                while (Reader.Read())
                    comboMerniEd.Items.Add((string)Reader["ini"]);
                // The reader is closed before the same connection runs the next command.
                Reader.Close();

                // A single unit is picked automatically; with several, none is selected, so the
                // price lookup below is skipped and only the T.O. part runs.
                if (comboMerniEd.Items.Count == 1) comboMerniEd.SelectedIndex = 0;
                // Currency is preselected only when the list has exactly one item.
                if (comboValuti.Items.Count == 1) comboValuti.SelectedIndex = 0;



                
        #region ИЗБРАНА СТОКА
                // Price lookup, tried in order: shop and kontragent together, shop only with
                // kontragenti_fk null, kontragent only with magazini_fk null, then any price of
                // the stoka. Each level first counts matches and only then reads cena and the
                // currency, and every level skips ceni rows whose ceni_vid_fk is '1'.
                if (comboMerniEd.SelectedIndex > -1)
                {
                    // проверка за цена за контрагент и магазин --------------------------------------------

                    Command.CommandText = "select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m where c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '"+ comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and m.is_del = '0'";
                    // The count uses the same filters as the two queries below, so when it is
                    // above zero those queries find a row. The kontragent reg number is cut at the
                    // first '.' of the selected item; with no selection SelectedItem is null and
                    // the exception goes to the catch.
                    if (Convert.ToInt32(Command.ExecuteScalar()) > 0)
                    {
                        // Command is replaced with a new OdbcCommand on con; the rest of this
                        // handler and the save handler then use this new object.
                        Command = new OdbcCommand("", con);

                        Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m where c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and m.is_del = '0'";
                        // ExecuteScalar returns the first column of the first row; with several
                        // matching price rows and no ORDER BY, the database decides which one is
                        // shown. The (double) cast needs the driver to return a Double.
                        textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());

                        Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, magazini m, valuti v where c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and d.is_del = '0' and m.is_del = '0' and v.is_del = '0'";
                        // Selects the comboValuti item whose text equals the price's currency
                        // initials. The query runs again for each item compared, and if none
                        // matches the current selection is left unchanged.
                        for (int j = 0; j < comboValuti.Items.Count; j++)
                            if (comboValuti.Items[j].ToString() == (string)Command.ExecuteScalar())
                            {
                                comboValuti.SelectedIndex = j;
                                break;
                            }
                    }
                    else


                    // проверка за цена за магазин --------------------------------------------------------------
                    if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, magazini m where c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0'") > 0)
                    {
                        // Reached only when no shop-and-kontragent price exists but a shop price
                        // with kontragenti_fk null does; cena and currency are read the same way
                        // as above.
                        Command = new OdbcCommand("", con);

                        Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c, magazini m where c.kontragenti_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0'";
                        // The same first-row and Double rules as the level above apply to this
                        // cena.
                        textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());

                        Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, magazini m, valuti v where c.kontragenti_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.magazini_fk = m.pk and m.reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and m.is_del = '0' and v.is_del = '0'";
                        for (int j = 0; j < comboValuti.Items.Count; j++)
                            if (comboValuti.Items[j].ToString() == (string)Command.ExecuteScalar())
                            {
                                comboValuti.SelectedIndex = j;
                                break;
                            }
                    }
                    else
                        // проверка за цена за контрагент --------------------------------------------------------
                            if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c, kontragenti d where c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                        {
                            // Third level: a kontragent price with magazini_fk null, used only
                            // when neither shop-based level matched.
                            Command = new OdbcCommand("", con);

                            Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c, kontragenti d where c.magazini_fk is null and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                            textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());

                            Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, kontragenti d, valuti v where c.magazini_fk is null and c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and c.kontragenti_fk = d.pk and d.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.SelectedItem.ToString().IndexOf('.')) + "' and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0' and v.is_del = '0'";
                            for (int j = 0; j < comboValuti.Items.Count; j++)
                                if (comboValuti.Items[j].ToString() == (string)Command.ExecuteScalar())
                                {
                                    comboValuti.SelectedIndex = j;
                                    break;
                                }
                        }
                        else

                            // проверка за обща цена -----------------------------------------------------------------
                            if (DataManip.SelectInt("select count(*) from stoki a, stoki_merni_ed b, ceni c where c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'") > 0)
                            {
                                // Last level: any price of the stoka except ceni_vid_fk '1'.
                                // Unlike the levels above, these queries do not filter on is_del.
                                Command = new OdbcCommand("", con);

                                Command.CommandText = "select c.cena from stoki a, stoki_merni_ed b, ceni c where c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'";
                                textEdCena.Text = Convert.ToString((double)Command.ExecuteScalar());

                                Command.CommandText = "select v.iniciali from stoki a, stoki_merni_ed b, ceni c, valuti v where c.valuti_fk = v.pk and c.ceni_vid_fk <> '1' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'";
                                for (int j = 0; j < comboValuti.Items.Count; j++)
                                    if (comboValuti.Items[j].ToString() == (string)Command.ExecuteScalar())
                                    {
                                        comboValuti.SelectedIndex = j;
                                        break;
                                    }
                            }
                            else
                            {
                                // No price at any level: both price fields are emptied so a price
                                // from the previous stoka does not stay.
                                textEd_cena_dds.Text = "";
                                textEdCena.Text = "";
                            }
                }
        #endregion




        #region Т. О.
                // T.O. starts empty, is filled from the kontragent's obshti_otstypki row, and may
                // then be overwritten by select_to below. This part runs even when no unit is
                // selected.
                textTO.Text = "";
                // Stays zero when no qualifying price row is found, which skips the select_to
                // call.
                long storno_stoka_fk = 0;

                // The count guards the SelectDouble call below. Here the kontragent reg number is
                // cut at ". " of the text, not at '.' of the selected item.
                if (DataManip.SelectInt("select count(*) from obshti_otstypki o, kontragenti k where o.kontragenti_fk = k.pk and k.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "' and o.is_del = '0'") > 0)
                {
                    textTO.Text = convertirane.doubleToString(DataManip.SelectDouble("select o.to_procent from obshti_otstypki o, kontragenti k where o.kontragenti_fk = k.pk and k.reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "' and o.is_del = '0'"));
                }
                
                // A fresh command on con looks for a ceni row tied to neither a shop nor a
                // kontragent, with ceni_vid_fk other than '2'.
                Command = new OdbcCommand("", con);
                Command.CommandText = "select c.pk from stoki a, stoki_merni_ed b, ceni c where c.magazini_fk is null and c.kontragenti_fk is null and c.ceni_vid_fk <> '2' and b.stoki_fk = a.pk and c.stoki_merni_ed_fk = b.pk and a.reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();
                Reader = Command.ExecuteReader();
                // Only the first row's pk is kept; the (long) cast needs the column to come back
                // as Int64.
                if (Reader.Read()) storno_stoka_fk = (long)Reader["pk"];
                Reader.Close();

                // When such a row exists, the select_to result replaces any obshti_otstypki value
                // set above. It receives the price pk plus the shop and kontragent reg numbers
                // produced by DataManip.ConvertPK.StringToReg.
                if (storno_stoka_fk != 0)
                {
                    textTO.Text = DataManip.SelectDouble("select * from select_to('" + storno_stoka_fk + "', '" + DataManip.ConvertPK.StringToReg(comboMagazin.Text) + "', '" + DataManip.ConvertPK.StringToReg(comboKontragent.Text) + "')").ToString();
                }

                // The connection is closed here only when every step above succeeded; an exception
                // jumps to the catch and leaves the connection as it is.
                Command.Connection.Close();
        #endregion
            }
            catch (Exception Ex)
            {
                // Any failure, from cutting combo text to a failed query, ends the handler here
                // with its message shown; fields already set keep their values.
                MessageBox.Show(Ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lays out controls from the form's outer size. For a 1000 x 700 form the grid becomes 984
        /// x 396, both buttons sit at x 846, and the panel is 984 x 91 at y 551.
        /// </summary>
        private void PorychkaForm_SizeChanged(object sender, EventArgs e)
        {
            dataGridView.Size = new Size(this.Size.Width - 16, this.Size.Height - 304);

            // The buttons stay 154 pixels from the right edge, stacked at y 6 and y 48.
            buttonSave.Location = new Point(this.Size.Width - 154, 6);
            buttonPay.Location = new Point(this.Size.Width - 154, 48);

            panel.Size = new Size(this.Size.Width - 16, 91);
            panel.Location = new Point(0, this.Size.Height - 149);
        }

        private void comboKontragent_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Chehli
            // The stoka list is enabled only once all five combos have a selection; nothing here
            // disables it again when a selection is cleared.
            if (comboKontragent.SelectedIndex > -1 &&
                comboMagazin.SelectedIndex > -1 &&
                comboSlujitel.SelectedIndex > -1 &&
                comboSklad.SelectedIndex > -1 &&
                comboRabMqsto.SelectedIndex > -1)
                comboStoki.Enabled = true;
                
            #endregion
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // With rows present, the current row is removed and totals are recalculated; with
                // none, the total fields are reset to zero.
                if (dataGridView.Rows.Count > 0)
                {
                    // deleteRow gets the index before the grid row is removed, because CurrentRow
                    // moves afterwards. With no current row this throws and the catch reports it.
                    deleteRow(dataGridView.CurrentRow.Index);
                    dataGridView.Rows.RemoveAt(dataGridView.CurrentRow.Index);

                    // Totals are recomputed in the currency shown in comboObshtoValuta.
                    izchisliCeni(comboObshtoValuta.Text);
                }
                else
                {
                    textSmetka.Text = "0.00";
                    textSmetkaDDS.Text = "0.00";
                    textTyrgOtstypka.Text = "0.00";
                    textStoinostDDS.Text = "0.00";
                    // The currency initials follow the number with no space between them.
                    labelTotal.Text = "Общо 0.00" + comboObshtoValuta.Text;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            #region Декларации
            // Both pks stay zero until they are generated on the insert path; the update path uses
            // textNomer instead.
            long smetka_pk = 0;
            long porychka_pk = 0;
            string now = "";
            
            #endregion

            try
            {

                #region Chehli
                // All header fields must be non-empty and the grid must hold at least one row.
                // Otherwise the click does nothing and shows no message.
                if (textNomer.Text != "" &&
                comboKontragent.Text != "" &&
                comboMagazin.Text != "" &&
                comboSlujitel.Text != "" &&
                comboSklad.Text != "" &&
                comboRabMqsto.Text != "" && 
                dataGridView.Rows.Count > 0)
                {
                #endregion


        #region INSERT - Записване на нова поръчка
                    // nova chooses between inserting a new order and updating the order whose pk
                    // is in textNomer.
                    if (GlobalVars.Porychki.nova == true)
                    {
                        #region Smetki
                        // Both pks are generated before any insert, and the porychki pk becomes
                        // the order number shown in textNomer.
                        smetka_pk = DataManip.pkGen("smetki");
                        porychka_pk = DataManip.pkGen("porychki");
                        textNomer.Text = Convert.ToString(porychka_pk);
                        string smetka_reg = DataManip.ConvertPK.PkToReg(smetka_pk);

                        GlobalVars.Prodajbi.smetki_fk = smetka_pk;

                        // The smetki row is written first because the porychki row inserted below
                        // stores smetka_pk as its last value. Values are positional and must
                        // follow the table's column order: pk, '0', reg, obshto, date, '0',
                        // deadline and the valuti pk of comboObshtoValuta.
                        DataManip.EditRecord("insert into smetki values ('" + smetka_pk + "', '0', '" + 
                            smetka_reg + "', '" + doubleToString(obshto) + "', '" + dateTime.Text + "', " +
                            "'0', '" + dateDeadLinePick.Text + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'") + "')");
                        #endregion

                       

        #region Porychki
                            // The time is written as hours:minutes:seconds, e.g. 14:05:09; the
                            // update path writes it with dots.
                            now = DateTime.Now.ToString("HH:mm:ss");

                                string porychka_reg = DataManip.ConvertPK.PkToReg(porychka_pk);

                                // ---- Потребителя
                                Command.CommandText = "select pk from potrebiteli where \"USER\" = ?";
                                // ODBC binds parameters by position to each ?, so the name is not
                                // used for matching. Clearing before and after keeps stray
                                // parameters off this command and later ones.
                                Command.Parameters.Clear();
                                Command.Parameters.AddWithValue("@user", GlobalVars.potrebiteli.UserName);
                                // Opened here and left open for the porychki insert and the
                                // product loop, which run on Command directly.
                                if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();
                                // Unboxing to long needs an Int64 result. If no user matches,
                                // ExecuteScalar returns null and the cast throws into the catch.
                                long temppkInt64 = (long)Command.ExecuteScalar();
                                Command.Parameters.Clear();

                                // Positional insert into porychki, so the values must follow its
                                // column order, ending with the smetka_pk written above. Foreign
                                // keys are found by reg number cut from the combo texts through
                                // DataManip.SelectInt64.
                                Command.CommandText = "insert into porychki values ('" + porychka_pk + 
                                    "', '0', '" + porychka_reg + "', '" + dateTime.Text + 
                                    "', '" + now + 
                                    "', '" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "'") +
                                    "', '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") +
                                    "', null, '" + dateDostKraenSrok.Text + "', '" + dateDostJelanaData.Text + "', '" + dateDostNaiRano.Text + "', " +
                                    "null, '0', " +
                                    "'" + doubleToString(smetkaTO) + "', '" + doubleToString(obshto) + "', '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'") + "', " + 
                                    "'" + dateDeadLinePick.Text + "', " +
                                    "'0', '" + doubleToString(dds) + "', " +
                                    "'" + Convert.ToString(temppkInt64) + "', " +
                                    "'" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "', " +
                                    "'" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")) + "'") + "', " + 
                                    "'20', '" + smetka_pk + "')";

                                // ExecuteScalar runs the insert, and its return value is ignored.
                                Command.ExecuteScalar();
                        #endregion



        #region Porychki_fk
                        // Продукти

                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                        {
                            // One porychki_fk row per grid row. Grid row i is paired with
                            // prodStoki[i], so both must list the products in the same order, and
                            // prodStoki needs at least as many entries as the grid has rows.
                            long porychki_fk_pk = DataManip.pkGen("porychki_fk");
                            string porychki_fk_reg = DataManip.regGen("porychki_fk");

                            // Finds the stoki_merni_ed pk for this product and the unit initials
                            // shown in the row's merna_edinica cell.
                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"
                                + prodStoki[i].stoka_fk + "' and me.iniciali = '" + dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString() + "' and sme.merni_edinici_fk = me.pk";

                            // ToString followed by Convert.ToInt64 accepts whatever numeric type
                            // the driver returns; with no match ExecuteScalar gives null and
                            // ToString throws.
                            long temppkInt = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            Command.CommandText = "select pk from valuti where iniciali = '" + dataGridView.Rows[i].Cells["valuta"].Value.ToString() + "'";

                            long temppkInt1 = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            string temppk;
                            // An empty TO cell is written as "0".
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "") temppk = "0";
                            else temppk = dataGridView.Rows[i].Cells["TO"].Value.ToString();


                            // After the fixed remark this path writes null and then the TO cell
                            // text, while the update path writes serialNumber and to_procent in
                            // those places.
                            Command.CommandText = "insert into porychki_fk values ('" +
                                porychki_fk_pk + "', '" + 0 + "', '" + porychki_fk_reg +
                            "', '" + porychka_pk + "', '" + prodStoki[i].stoka_fk + "', '" +
                            DataManip.SelectInt64("select pk from skaldove where reg_number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'") +
                            "', '" + doubleToString(prodStoki[i].kolichestvo) + "', '" + temppkInt + "', '" +
                                doubleToString(prodStoki[i].ed_cena) + "', '0', '" + doubleToString(prodStoki[i].ed_cena_dds) + "', '" +
                                doubleToString(prodStoki[i].dds_procent) + "', '" + doubleToString(prodStoki[i].cena) +
                                "', '" + doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', null, '" + temppkInt1 + "', '" +
                                temppk + "', '" + doubleToString(prodStoki[i].cena_to) + "', '" +
                                doubleToString(prodStoki[i].cena_dds_to) + "')";

                            Command.ExecuteScalar();
                        }

                        // Closed once after all products have been written; it was opened before
                        // the user lookup.
                        Command.Connection.Close();
                        #endregion



                        // Marks the form as saved. With nova set to false, the next save of this
                        // form takes the update path using the pk now in textNomer.
                        zapazena = true;

                        GlobalVars.Porychki.nova = false;

                        // PorPK is parsed from textNomer, which holds the porychka_pk set above.
                        GlobalVars.Porychki.PorPK = Convert.ToInt64(textNomer.Text);
                        


                        MessageBox.Show("Поръчката е запазена успешно.", "FENNEREL Soft");

                        // Yes sets nova back to true, opens a fresh order form, sets pokajiMain to
                        // false and closes this one; No leaves this form open in update mode.
                        DialogResult dRes = MessageBox.Show("Бихте ли искали да създадете нова поръчка?", "FENNEREL Soft", MessageBoxButtons.YesNo);
                        switch (dRes)
                        {
                            case DialogResult.Yes:
                                GlobalVars.Porychki.nova = true;

                                PorychkaForm porychkaForm = new PorychkaForm();
                                porychkaForm.Show();
                                GlobalVars.mainVars.pokajiMain = false;
                                this.Close();

                                break;
                            case DialogResult.No:
                                break;
                        }
                    }
        #endregion



        #region UPDATE - редактиране на съществуваща поръчка
                    else
                    {
        #region Smetki
                        // The smetki row is found through the order's smetki_fk in a subquery, so
                        // this path needs no smetka pk. Amount, date, deadline and currency are
                        // overwritten.
                        DataManip.EditRecord("update smetki set smetki_za_plashtane = '" + doubleToString(obshto) + "', data = '" + dateTime.Text + "', kraen_srok_plashtane = '" + dateDeadLinePick.Text + "', valuti_fk = '" + 
                        DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'") + "' where pk = (select smetki_fk from porychki where pk = '" + textNomer.Text + "')");
        #endregion



        #region Porychki
                        // Uses dots here, e.g. 14.05.09, unlike the colons of the insert path.
                        now = DateTime.Now.ToString("HH.mm.ss");

                        // dds_procent takes the text of textStoinostDDS with commas turned into
                        // dots, so "20,5" becomes "20.5". The user pk is looked up by placing
                        // UserName directly in the SQL.
                        DataManip.EditRecord("update porychki set data = '" + dateTime.Text + "', \"TIME\" = '" + now +
                                "', kontragenti_fk = '" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + comboKontragent.Text.Substring(0, comboKontragent.Text.IndexOf(". ")) + "'") +
                                "', magazini_fk = '" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") +
                                "', smetka = '" + doubleToString(smetkaTO) + "', smetka_dds = '" + doubleToString(obshto) + "', dds_procent = '" + textStoinostDDS.Text.Replace(",", ".") + "', " +
                                "valuti_fk = '" + DataManip.SelectInt64("select pk from valuti where iniciali = '" + comboObshtoValuta.Text + "'") +  "', kraen_srok_plashtane = '" + dateDeadLinePick.Text +
                                "', potrebiteli_fk = '" + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'") + 
                                "', rabotnici_fk = '" + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") +
                                "', rabotni_mesta_fk = '" + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")) + "'") +
                                "' where pk = '" + textNomer.Text + "'");
        #endregion



        #region Porychki_fk
                        // Продукти

                        DataManip.EditRecord("update porychki_fk set is_del = '1' where porychki_fk = '" + textNomer.Text + "'");

                        // The old product rows were marked is_del '1' just above and are kept, and
                        // each product is inserted again with a new pk and reg. This loop runs to
                        // prodStokiCount rather than the grid row count, and reads grid row i for
                        // product i.
                        for (int i = 0; i < prodStokiCount; i++)
                        {
                            long porychki_fk_pk = DataManip.pkGen("porychki_fk");
                            string porychki_fk_reg = DataManip.regGen("porychki_fk");

                            Command.CommandText = "select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = '"
                                + prodStoki[i].stoka_fk + "' and me.iniciali = '" + dataGridView.Rows[i].Cells["merna_edinica"].Value.ToString() + "' and sme.merni_edinici_fk = me.pk";

                            // The connection is opened and closed around the two lookups in each
                            // pass, while the insert itself goes through DataManip.EditRecord.
                            if (Command.Connection.State == ConnectionState.Closed) Command.Connection.Open();

                            long temppkInt = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            Command.CommandText = "select pk from valuti where iniciali = '" + dataGridView.Rows[i].Cells["valuta"].Value.ToString() + "'";

                            long temppkInt1 = Convert.ToInt64(Command.ExecuteScalar().ToString());

                            Command.Connection.Close();

                            string temppk;
                            if (dataGridView.Rows[i].Cells["TO"].Value.ToString() == "") temppk = "0";
                            else temppk = dataGridView.Rows[i].Cells["TO"].Value.ToString();

                            // The order pk comes from textNomer here, because this path generates
                            // no new porychki pk.
                            DataManip.EditRecord("insert into porychki_fk values ('" +
                                porychki_fk_pk + "', '" + 0 + "', '" + porychki_fk_reg + "', '" + textNomer.Text +
                                "', '" + prodStoki[i].stoka_fk + "', '" + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'") +
                                "', '" + doubleToString(prodStoki[i].kolichestvo) + "', '" + temppkInt + "', '" +
                                doubleToString(prodStoki[i].ed_cena) + "', '0', '" + doubleToString(prodStoki[i].ed_cena_dds) + "', '" +
                                doubleToString(prodStoki[i].dds_procent) + "', '" + doubleToString(prodStoki[i].cena) +
                                "', '" + doubleToString(prodStoki[i].cena_dds) + "', 'Няма забележка', '" + prodStoki[i].serialNumber + "', '" + temppkInt1 + "', '" +
                                doubleToString(prodStoki[i].to_procent) + "', '" + doubleToString(prodStoki[i].cena_to) + "', '" +
                                doubleToString(prodStoki[i].cena_dds_to) + "')");
                        }
        #endregion

                        
                        MessageBox.Show("Промените към поръчка " + textNomer.Text + " са запазена успешно.", "FENNEREL Soft");
                    }
        #endregion

                }
            }
            catch (Exception Ex)
            {
                // Errors end the save here, and nothing in this handler undoes statements already
                // run. nova keeps its value, so on the insert path the next click generates new
                // pks and inserts again.
                MessageBox.Show(Ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
