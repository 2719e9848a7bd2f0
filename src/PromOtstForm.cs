/*
 * Provides a window for creating and browsing percentage discounts ("promotions") that are
 * attached to the price records of a stock item, reading and writing the database over ODBC. On
 * load, it fills the item, store and counterparty lists with "reg_number. ime" strings; the other
 * handlers later cut those strings back to a reg_number to look up primary keys. On the first tab,
 * the user queries an item's prices into dataCeni, and saving inserts a prom_otst row for the
 * chosen price row, with an optional store, counterparty and date range. On the second tab,
 * LoadPromocii lists the prom_otst rows for the item in comboStoki2; delete and
 * activate/deactivate call it again after changing a row. Both item combo boxes filter against the
 * shared stoki list on every key release.
 */
using System;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;

namespace EvteLin {
    public class PromOtstForm : Form
    {
        /// Required designer variable.
        private IContainer components = null;
        private StatusStrip statusStrip1;
        private TabControl tabControl1;
        private TabPage tabCeni;
        private DataGridView dataCeni;
        private Button buttonSpravkaCeni;
        private Label label1;
        private ComboBox comboStoki;
        private Button buttonSave;
        private GroupBox groupBox2;
        private Label label9;
        private Label label8;
        private TextBox textTO;
        private GroupBox groupBox1;
        private CheckBox checkKontrVsichki;
        private CheckBox checkMagVsichki;
        private Label label5;
        private Label label4;
        private ComboBox comboKontragenti;
        private ComboBox comboMagazini;
        private GroupBox groupBox3;
        private CheckBox checkPost;
        private Label label7;
        private Label label6;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private TabPage tabPromSpravka;
        private Button buttonDeActivate;
        private Button buttonDelete;
        private DataGridView dataOtstypki;
        private DataGridViewTextBoxColumn nomer;
        private DataGridViewTextBoxColumn cena_vid;
        private DataGridViewTextBoxColumn Cena;
        private DataGridViewTextBoxColumn valuta;
        private DataGridViewTextBoxColumn otstypka;
        private DataGridViewTextBoxColumn kontragent;
        private DataGridViewTextBoxColumn magazin;
        private DataGridViewTextBoxColumn aktivna;
        private DataGridViewTextBoxColumn validna_data_start;
        private DataGridViewTextBoxColumn Validna_data_edn;
        private Button buttonSpravkaProm;
        private Label label2;
        private ComboBox comboStoki2;
        /// <summary>
        /// Read only by tabDobavi_Enter, which switches back to the first tab and shows a message
        /// while this value is 0.
        /// </summary>
        private Int64 cenaPK = 0;
        /// <summary>
        /// Holds every non-deleted item as "reg_number. ime" and is filled once in
        /// PromOtstForm_Load. Both KeyUp filters rebuild their combo Items from this list, so it
        /// must stay complete even when a combo's own Items have been narrowed.
        /// </summary>
        private List<string> stoki = new List<string>();

        public PromOtstForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs three queries one after another over one connection and one reused command, closing
        /// each reader before the next ExecuteReader on that command.
        /// </summary>
        private void PromOtstForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Auto-complete is switched to a custom source, but the visible narrowing of the
                // list comes from comboStoki_KeyUp rebuilding Items.
                comboStoki.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                comboStoki.AutoCompleteSource = AutoCompleteSource.CustomSource;
                
                OdbcConnection MyConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand cmd = new OdbcCommand("", MyConnection);
                cmd.CommandText = "select reg_number, ime from stoki where is_del = '0'";
                cmd.Connection.Open();
                OdbcDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The same text goes into the shared list and both item combos. Later code
                    // recovers reg_number by cutting at the first ". ", so this format must be
                    // kept: for example, "105. Sugar" yields "105".
                    stoki.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                    comboStoki.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                    comboStoki2.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                dr.Close();

                // Stores use the same "reg_number. ime" format, because buttonSave_Click cuts the
                // text the same way to find the store pk.
                cmd.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    comboMagazini.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                dr.Close();

                // Counterparties follow the same format and are resolved by buttonSave_Click when
                // the "all" box is unchecked.
                cmd.CommandText = "select reg_number, ime from kontragenti where is_del = '0'";
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    comboKontragenti.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                cmd.Connection.Close();
            }
            catch (Exception x)
            {
                // Any failure while loading is shown in a message box, and the form stays open
                // with whatever lists were filled before the error.
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tabDobavi_Enter(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the "new promotion" tab, where a price row is picked.
                if (cenaPK == 0)
                {
                    tabControl1.SelectedIndex = 0;
                    MessageBox.Show("Не сте избрали за коя цена да е промоцията.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Also called with null arguments from buttonSave_Click to refresh the price grid after an
        /// insert, so it must not use sender or e.
        /// </summary>
        private void buttonSpravkaCeni_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex stays -1 when the text was typed rather than picked from the list,
                // so such text leads to the information message instead of a query.
                if (comboStoki.SelectedIndex > -1)
                {
                    OdbcConnection MyConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
                    OdbcDataAdapter da = new OdbcDataAdapter("", MyConnection);
                    DataSet ds = new DataSet();
                    // Resolves the item pk from the reg_number before the first ". ", doubling
                    // single quotes so the value fits inside a SQL string literal.
                    long pk_stoka = DataManip.SelectInt64("select pk from stoki where reg_number = '" + comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")).Replace("'", "''") + "'");
                    // The four union all branches cover each combination of a price being tied or
                    // not tied to a counterparty and to a store. A null key is shown as the
                    // literal "Всички", so each price appears once, with text in both columns.
                    // c.pk must stay the first column, because buttonSave_Click reads Cells[0] as
                    // the price key.
                    string SQLText = "select c.pk, me.iniciali merna_ed, k.reg_number||'. '||k.ime kontragent, m.reg_number||'. '||m.ime magazin, yn.text_bg vid, c.cena, v.iniciali valuta from kontragenti k, magazini m, ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn "
                                   + "where c.kontragenti_fk = k.pk and c.magazini_fk = m.pk and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and k.is_del = '0' and m.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and s.pk = '" + pk_stoka + "' "
                                   + "union all "
                                   + "select c.pk, me.iniciali merna_ed, 'Всички' kontragent, m.reg_number||'. '||m.ime magazin, yn.text_bg vid, c.cena, v.iniciali valuta from magazini m, ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn "
                                   + "where c.kontragenti_fk is null and c.magazini_fk = m.pk and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and v.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and s.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and s.pk = '" + pk_stoka + "' "
                                   + "union all "
                                   + "select c.pk, me.iniciali merna_ed, k.reg_number||'. '||k.ime kontragent, 'Всички' magazin, yn.text_bg vid, c.cena, v.iniciali valuta from kontragenti k, ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn "
                                   + "where c.kontragenti_fk = k.pk and c.magazini_fk is null and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and v.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and s.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and s.pk = '" + pk_stoka + "' "
                                   + "union all "
                                   + "select c.pk, me.iniciali merna_ed, 'Всички' kontragent, 'Всички' magazin, yn.text_bg vid, c.cena, v.iniciali valuta from ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn "
                                   + "where c.kontragenti_fk is null and c.magazini_fk is null and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and v.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and s.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and s.pk = '" + pk_stoka + "';";
                    da.SelectCommand.CommandText = SQLText;
                    da.Fill(ds);
                    // Binding generates the columns from the query result, so headers and widths
                    // can only be set afterwards, by position 0–6 in the order of the select list.
                    dataCeni.DataSource = ds.Tables[0].DefaultView;
                    dataCeni.Columns[0].HeaderText = "Номер";
                    dataCeni.Columns[0].Width = 70;
                    dataCeni.Columns[1].HeaderText = "МЕ";
                    dataCeni.Columns[1].Width = 60;
                    dataCeni.Columns[2].HeaderText = "Контрагент";
                    dataCeni.Columns[2].Width = 100;
                    dataCeni.Columns[3].HeaderText = "Магазин";
                    dataCeni.Columns[3].Width = 100;
                    dataCeni.Columns[4].HeaderText = "Продажна";
                    dataCeni.Columns[4].Width = 70;
                    dataCeni.Columns[5].HeaderText = "Цена";
                    dataCeni.Columns[5].Width = 70;
                    dataCeni.Columns[6].HeaderText = "Валута";
                    dataCeni.Columns[6].Width = 60;
                }
                else
                {
                    MessageBox.Show("Не сте избрали за коя стока да се извърши справка за цените.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void checkPost_CheckedChanged(object sender, EventArgs e)
        {
            // A permanent promotion has no date range, so both pickers are disabled while this box
            // is checked, and buttonSave_Click then writes null for both dates.
            if (checkPost.Checked == true)
            {
                dateFrom.Enabled = false;
                dateTo.Enabled = false;
            }
            else
            {
                dateFrom.Enabled = true;
                dateTo.Enabled = true;
            }
        }

        /// <summary>
        /// Builds one positional insert into prom_otst from the selected price row, the discount
        /// text, the store and counterparty choices and the date range, then refreshes the price
        /// grid.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A price row must be current in dataCeni; its first cell holds c.pk from the
                // price query and becomes the promotion's price reference.
                if (dataCeni.Rows.Count > 0 && dataCeni.CurrentRow.Index > -1)
                {
                    // The discount must be non-empty and pass RegExChecks.isStrNumber before
                    // Convertirane.stringToDouble turns it into the stored value.
                    if (textTO.Text != "" && RegExChecks.isStrNumber(textTO.Text))
                    {
                        Convertirane conver = new Convertirane();
                        short postoyANNa;
                        string dataOt;
                        string dataDo;
                        // The flag and both dates are built as ready SQL fragments: either an
                        // unquoted null, or a date in dd.MM.yyyy format wrapped in single quotes.
                        // This lets them be concatenated into the insert without further quoting.
                        if (checkPost.Checked == true)
                        {
                            postoyANNa = 1;
                            dataOt = "null";
                            dataDo = "null";
                        }
                        else
                        {
                            postoyANNa = 0;
                            dataOt = "'" + dateFrom.Value.ToString("dd.MM.yyyy") + "'";
                            dataDo = "'" + dateTo.Value.ToString("dd.MM.yyyy") + "'";
                        }
                        string pk_mag;
                        // A null store key stands for all stores. It is used when nothing is
                        // selected, or when the "all" box is checked, even if a store is also
                        // selected.
                        if (comboMagazini.SelectedIndex < 0 || checkMagVsichki.Checked)
                        {
                            pk_mag = "null";
                        }
                        else
                        {
                            // Otherwise, the store pk is looked up by the reg_number prefix and
                            // wrapped in quotes, giving a fragment such as '7'.
                            pk_mag = "'" + DataManip.SelectInt64("select pk from magazini where reg_number = '" + comboMagazini.Text.Substring(0, comboMagazini.Text.IndexOf(". ")).Replace("'", "''") + "'") + "'";
                        }
                        string pk_kontr;
                        // Same rule as for stores: no selection or a checked "all" box gives null,
                        // otherwise the looked-up pk in quotes.
                        if (comboKontragenti.SelectedIndex < 0 || checkKontrVsichki.Checked)
                        {
                            pk_kontr = "null";
                        }
                        else
                        {
                            pk_kontr = "'" + DataManip.SelectInt64("select pk from kontragenti where reg_number = '" + comboKontragenti.Text.Substring(0, comboKontragenti.Text.IndexOf(". ")).Replace("'", "''") + "'") + "'";
                        }
                        // The values are given without a column list, so their order must match
                        // the table's columns. The order is: generated pk, a literal '0',
                        // generated reg number, price pk, store, counterparty, discount,
                        // permanence flag, start date, end date.
                        DataManip.EditRecord("insert into prom_otst values('" + DataManip.pkGen("prom_otst") + "', '0', '" + DataManip.regGen("prom_otst") + "', '" + dataCeni.Rows[dataCeni.CurrentRow.Index].Cells[0].Value.ToString() + "', " + pk_mag + ", " + pk_kontr + ", '" + conver.stringToDouble(textTO.Text) + "', '" + postoyANNa + "', " + dataOt + ", " + dataDo + ");");
                        MessageBox.Show("Промоцията е въведена успешно.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Re-runs the price query, which needs comboStoki to still have a
                        // selection; otherwise it shows its own message.
                        buttonSpravkaCeni_Click(null, null);
                    }
                    else if (textTO.Text == "")
                    {
                        MessageBox.Show("Не сте избрали размера на търговската отстъпка.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (!RegExChecks.isStrNumber(textTO.Text))
                    {
                        MessageBox.Show("Стойността на търговската отстъпка е грешна. Моля въведете цяло или дробно число.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Моля изберете коя цена искате да промотирате.");
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the prom_otst row whose pk is in the first cell (the nomer column), but only
        /// after the Yes/No prompt is answered Yes. It then reloads the list for the item in
        /// comboStoki2.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The conditions short-circuit left to right, so the confirmation prompt appears
                // only when a row is current.
                if (dataOtstypki.Rows.Count > 0 && dataOtstypki.CurrentRow.Index > -1 && MessageBox.Show("Сигурни ли сте, че искате да изтриете избраната промоция?", "Екстрийм ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataManip.EditRecord("delete from prom_otst where pk = '" + dataOtstypki.Rows[dataOtstypki.CurrentRow.Index].Cells[0].Value.ToString() + "'");
                    LoadPromocii();
                }
                else
                {
                    MessageBox.Show("Не сте избрали коя промоция желаете да изтриете.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonDeActivate_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataOtstypki.Rows.Count > 0 && dataOtstypki.CurrentRow.Index > -1)
                {
                    // Cells[7] is the aktivna column, filled from yes_no.text_bg. Text equal to
                    // "Да" switches the row to '0', and any other text switches it to '1'.
                    if (dataOtstypki.Rows[dataOtstypki.CurrentRow.Index].Cells[7].Value.ToString() == "Да")
                    {
                        DataManip.EditRecord("update prom_otst set aktivna = '0' where pk = '" + dataOtstypki.Rows[dataOtstypki.CurrentRow.Index].Cells[0].Value.ToString() + "'");
                        // The list is reloaded before the message, so the grid already shows the
                        // new state when the message appears.
                        LoadPromocii();
                        MessageBox.Show("Промоцията е деактивирана.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        DataManip.EditRecord("update prom_otst set aktivna = '1' where pk = '" + dataOtstypki.Rows[dataOtstypki.CurrentRow.Index].Cells[0].Value.ToString() + "'");
                        LoadPromocii();
                        MessageBox.Show("Промоцията е активирана.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Не сте избрали коя промоция желаете да де/активирате.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Has no try/catch of its own; every caller wraps it. If comboStoki2.Text has no ". ",
        /// IndexOf returns -1 and Substring throws, which the caller's catch turns into a message.
        /// </summary>
        private void LoadPromocii()
        {
            OdbcConnection MyConnection = new OdbcConnection(GlobalVars.DataBase.conStr);
            OdbcCommand cmd = new OdbcCommand("", MyConnection);
            OdbcDataReader dr;
            long pk_stoka = DataManip.SelectInt64("select pk from stoki where reg_number = '" + comboStoki2.Text.Substring(0, comboStoki2.Text.IndexOf(". ")).Replace("'", "''") + "'");
            // Uses the same four-branch union as the price query, but keyed on prom_otst's store
            // and counterparty instead of the price's. yes_no is joined twice: once as yn for the
            // price kind, and once as aktivna for the active flag text.
            cmd.CommandText = "select pr.pk nomer, pr.to_procent, aktivna.text_bg aktivna, pr.validna_data_start validna_ot, pr.validna_data_end validna_do, me.iniciali merna_ed, k.reg_number||'. '||k.ime kontragent, m.reg_number||'. '||m.ime magazin, yn.text_bg vid, c.cena, v.iniciali valuta from kontragenti k, magazini m, ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn, yes_no aktivna, prom_otst pr "
                              + "where pr.kontragenti_fk = k.pk and pr.magazini_fk = m.pk and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and k.is_del = '0' and m.is_del = '0' and pr.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and  pr.ceni_fk = c.pk and pr.aktivna = aktivna.pk and s.pk = '" + pk_stoka + "' "
                              + "union all "
                              + "select pr.pk nomer, pr.to_procent, aktivna.text_bg aktivna, pr.validna_data_start validna_ot, pr.validna_data_end validna_do, me.iniciali merna_ed, 'Всички' kontragent, m.reg_number||'. '||m.ime magazin, yn.text_bg vid, c.cena, v.iniciali valuta from magazini m, ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn, yes_no aktivna, prom_otst pr "
                              + "where pr.kontragenti_fk is null and pr.magazini_fk = m.pk and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and v.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and s.is_del = '0' and pr.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and pr.ceni_fk = c.pk and pr.aktivna = aktivna.pk and s.pk = '" + pk_stoka + "' "
                              + "union all "
                              + "select pr.pk nomer, pr.to_procent, aktivna.text_bg aktivna, pr.validna_data_start validna_ot, pr.validna_data_end validna_do, me.iniciali merna_ed, k.reg_number||'. '||k.ime kontragent, 'Всички' magazin, yn.text_bg vid, c.cena, v.iniciali valuta from kontragenti k, ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn, yes_no aktivna, prom_otst pr "
                              + "where pr.kontragenti_fk = k.pk and pr.magazini_fk is null and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and v.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and s.is_del = '0' and pr.is_del = '0' and  c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and pr.ceni_fk = c.pk and pr.aktivna = aktivna.pk and s.pk = '" + pk_stoka + "' " 
                              + "union all "
                              + "select pr.pk nomer, pr.to_procent, aktivna.text_bg aktivna, pr.validna_data_start validna_ot, pr.validna_data_end validna_do, me.iniciali merna_ed, 'Всички' kontragent, 'Всички' magazin, yn.text_bg vid, c.cena, v.iniciali valuta from ceni c, valuti v, merni_edinici me, stoki_merni_ed sm, stoki s, yes_no yn, yes_no aktivna, prom_otst pr "
                              + "where pr.kontragenti_fk is null and pr.magazini_fk is null and c.valuti_fk = v.pk and sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and c.is_del = '0' and v.is_del = '0' and me.is_del = '0' and sm.is_del = '0' and s.is_del = '0' and pr.is_del = '0' and c.stoki_merni_ed_fk = sm.pk and c.ceni_vid_fk = yn.pk and pr.ceni_fk = c.pk and pr.aktivna = aktivna.pk and s.pk = '" + pk_stoka + "';";  
            cmd.Connection.Open();
            dr = cmd.ExecuteReader();
            // The grid is cleared only after the reader has opened, so a failing query leaves the
            // previous rows visible.
            dataOtstypki.Rows.Clear();
            while (dr.Read())
            {
                string vid;
                // The price kind is stored as yes_no text: "Да" is shown as the sale-price label,
                // and anything else as the delivery-price label.
                if ((string)dr["vid"] == "Да")
                {
                    vid = "Продажна";
                }
                else
                {
                    vid = "Доставна";
                }
                // Values are added by position into the ten designer columns, so this order must
                // match the AddRange order in InitializeComponent. The casts expect a 64-bit
                // integer pk and double price and discount. The dates go through ToString, so a
                // null date becomes an empty cell.
                dataOtstypki.Rows.Add((long)dr["nomer"], vid, (double)dr["cena"], (string)dr["valuta"], (double)dr["to_procent"], (string)dr["kontragent"], (string)dr["magazin"], (string)dr["aktivna"], dr["validna_ot"].ToString(), dr["validna_do"].ToString());
            }
            dr.Close();
            cmd.Connection.Close();
        }

        private void buttonSpravkaProm_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from the lookup or the query surface here as an error message box.
                LoadPromocii();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the drop-down from stoki on every key release. The typed text is upper-cased,
        /// matched as a case-sensitive substring, and at most 30 matches are listed. For example,
        /// typing "su" searches for "SU", so "105. SUGAR" matches but "105. Sugar" does not.
        /// </summary>
        private void comboStoki_KeyUp(object sender, KeyEventArgs e)
        {
            IEnumerable<string> strings;
            if (comboStoki.Text != "")
            {
                string txt = comboStoki.Text.ToUpper();
                strings = stoki.Where(s => s.Contains(txt));
                comboStoki.Items.Clear();
                
                // Take is applied to the lazy Where, so scanning stops once 30 matches are found.
                strings = strings.Take(30);
                foreach (string str in strings)
                {
                    string m = str;
                    comboStoki.Items.Add(m);
                }
                // The list is opened so the matches are visible while typing continues.
                comboStoki.DroppedDown = true;
                // Puts the caret back at the typed length with no selection, so the next keystroke
                // appends instead of replacing the text.
                comboStoki.Select(txt.Length, 0);
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // When the text is empty, the full list comes back without the 30-item limit and
                // without opening the drop-down.
                comboStoki.Items.Clear();
                foreach (string str in stoki)
                {
                    string m = str;
                    comboStoki.Items.Add(m);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Does the same filtering as comboStoki_KeyUp, for the combo that LoadPromocii reads on
        /// the second tab.
        /// </summary>
        private void comboStoki2_KeyUp(object sender, KeyEventArgs e)
        {
            IEnumerable<string> strings;
            if (comboStoki2.Text != "")
            {
                string txt = comboStoki2.Text.ToUpper();
                strings = stoki.Where(s => s.Contains(txt));
                comboStoki2.Items.Clear();

                // Matches are capped at 30 here as well; the empty-text branch restores every
                // entry.
                strings = strings.Take(30);
                foreach (string str in strings)
                {
                    string m = str;
                    comboStoki2.Items.Add(m);
                }
                comboStoki2.DroppedDown = true;
                comboStoki2.Select(txt.Length, 0);
                Cursor.Current = Cursors.Default;
            }
            else
            {
                comboStoki2.Items.Clear();
                foreach (string str in stoki)
                {
                    string m = str;
                    comboStoki2.Items.Add(m);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not when called from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromOtstForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCeni = new System.Windows.Forms.TabPage();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textTO = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkKontrVsichki = new System.Windows.Forms.CheckBox();
            this.checkMagVsichki = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboKontragenti = new System.Windows.Forms.ComboBox();
            this.comboMagazini = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkPost = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.dataCeni = new System.Windows.Forms.DataGridView();
            this.buttonSpravkaCeni = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.tabPromSpravka = new System.Windows.Forms.TabPage();
            this.buttonDeActivate = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.dataOtstypki = new System.Windows.Forms.DataGridView();
            this.nomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena_vid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.otstypka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kontragent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.magazin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aktivna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validna_data_start = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Validna_data_edn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSpravkaProm = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboStoki2 = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabCeni.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCeni)).BeginInit();
            this.tabPromSpravka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataOtstypki)).BeginInit();
            this.SuspendLayout();
            // statusStrip1
            this.statusStrip1.Location = new System.Drawing.Point(0, 462);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // tabControl1
            this.tabControl1.Controls.Add(this.tabCeni);
            this.tabControl1.Controls.Add(this.tabPromSpravka);
            this.tabControl1.Location = new System.Drawing.Point(0, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(624, 456);
            this.tabControl1.TabIndex = 1;
            // tabCeni
            this.tabCeni.Controls.Add(this.buttonSave);
            this.tabCeni.Controls.Add(this.groupBox2);
            this.tabCeni.Controls.Add(this.groupBox1);
            this.tabCeni.Controls.Add(this.dataCeni);
            this.tabCeni.Controls.Add(this.buttonSpravkaCeni);
            this.tabCeni.Controls.Add(this.label1);
            this.tabCeni.Controls.Add(this.comboStoki);
            this.tabCeni.Location = new System.Drawing.Point(4, 22);
            this.tabCeni.Name = "tabCeni";
            this.tabCeni.Padding = new System.Windows.Forms.Padding(3);
            this.tabCeni.Size = new System.Drawing.Size(616, 430);
            this.tabCeni.TabIndex = 0;
            this.tabCeni.Text = "Нова промоция";
            this.tabCeni.UseVisualStyleBackColor = true;
            // buttonSave
            this.buttonSave.Image = global::EvteLin.Properties.Resources.button_ok;
            this.buttonSave.Location = new System.Drawing.Point(520, 370);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(79, 54);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // groupBox2
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textTO);
            this.groupBox2.Location = new System.Drawing.Point(363, 233);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(245, 92);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Отстъпка";
            // label9
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(145, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 31);
            this.label9.TabIndex = 2;
            this.label9.Text = "%";
            // label8
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(12, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 29);
            this.label8.TabIndex = 1;
            this.label8.Text = "TO";
            // textTO
            this.textTO.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textTO.Location = new System.Drawing.Point(66, 24);
            this.textTO.MaxLength = 18;
            this.textTO.Name = "textTO";
            this.textTO.Size = new System.Drawing.Size(73, 35);
            this.textTO.TabIndex = 0;
            // groupBox1
            this.groupBox1.Controls.Add(this.checkKontrVsichki);
            this.groupBox1.Controls.Add(this.checkMagVsichki);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboKontragenti);
            this.groupBox1.Controls.Add(this.comboMagazini);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Location = new System.Drawing.Point(6, 233);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(351, 197);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Важи за";
            // checkKontrVsichki
            this.checkKontrVsichki.AutoSize = true;
            this.checkKontrVsichki.Location = new System.Drawing.Point(103, 105);
            this.checkKontrVsichki.Name = "checkKontrVsichki";
            this.checkKontrVsichki.Size = new System.Drawing.Size(62, 17);
            this.checkKontrVsichki.TabIndex = 6;
            this.checkKontrVsichki.Text = "Всички";
            this.checkKontrVsichki.UseVisualStyleBackColor = true;
            // checkMagVsichki
            this.checkMagVsichki.AutoSize = true;
            this.checkMagVsichki.Location = new System.Drawing.Point(103, 47);
            this.checkMagVsichki.Name = "checkMagVsichki";
            this.checkMagVsichki.Size = new System.Drawing.Size(62, 17);
            this.checkMagVsichki.TabIndex = 5;
            this.checkMagVsichki.Text = "Всички";
            this.checkMagVsichki.UseVisualStyleBackColor = true;
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Контрагент";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Магазин";
            // comboKontragenti
            this.comboKontragenti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKontragenti.FormattingEnabled = true;
            this.comboKontragenti.Location = new System.Drawing.Point(6, 122);
            this.comboKontragenti.Name = "comboKontragenti";
            this.comboKontragenti.Size = new System.Drawing.Size(159, 21);
            this.comboKontragenti.TabIndex = 2;
            // comboMagazini
            this.comboMagazini.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazini.FormattingEnabled = true;
            this.comboMagazini.Location = new System.Drawing.Point(6, 64);
            this.comboMagazini.Name = "comboMagazini";
            this.comboMagazini.Size = new System.Drawing.Size(159, 21);
            this.comboMagazini.TabIndex = 1;
            // groupBox3
            this.groupBox3.Controls.Add(this.checkPost);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.dateTo);
            this.groupBox3.Controls.Add(this.dateFrom);
            this.groupBox3.Location = new System.Drawing.Point(171, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(174, 166);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Важи за";
            // checkPost
            this.checkPost.AutoSize = true;
            this.checkPost.Location = new System.Drawing.Point(6, 29);
            this.checkPost.Name = "checkPost";
            this.checkPost.Size = new System.Drawing.Size(81, 17);
            this.checkPost.TabIndex = 4;
            this.checkPost.Text = "Постоянна";
            this.checkPost.UseVisualStyleBackColor = true;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "До дата";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "От дата";
            // dateTo
            this.dateTo.Location = new System.Drawing.Point(6, 134);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(162, 20);
            this.dateTo.TabIndex = 1;
            // dateFrom
            this.dateFrom.Location = new System.Drawing.Point(6, 73);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(162, 20);
            this.dateFrom.TabIndex = 0;
            // dataCeni
            this.dataCeni.AllowUserToAddRows = false;
            this.dataCeni.AllowUserToDeleteRows = false;
            this.dataCeni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataCeni.Location = new System.Drawing.Point(0, 55);
            this.dataCeni.Name = "dataCeni";
            this.dataCeni.ReadOnly = true;
            this.dataCeni.Size = new System.Drawing.Size(616, 175);
            this.dataCeni.TabIndex = 3;
            // buttonSpravkaCeni
            this.buttonSpravkaCeni.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonSpravkaCeni.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSpravkaCeni.Location = new System.Drawing.Point(500, 7);
            this.buttonSpravkaCeni.Name = "buttonSpravkaCeni";
            this.buttonSpravkaCeni.Size = new System.Drawing.Size(99, 42);
            this.buttonSpravkaCeni.TabIndex = 2;
            this.buttonSpravkaCeni.Text = "Направи  справка";
            this.buttonSpravkaCeni.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSpravkaCeni.UseVisualStyleBackColor = true;
            this.buttonSpravkaCeni.Click += new System.EventHandler(this.buttonSpravkaCeni_Click);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Стока";
            // comboStoki
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(8, 28);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(150, 21);
            this.comboStoki.TabIndex = 0;
            this.comboStoki.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboStoki_KeyUp);
            // tabPromSpravka
            this.tabPromSpravka.Controls.Add(this.buttonDeActivate);
            this.tabPromSpravka.Controls.Add(this.buttonDelete);
            this.tabPromSpravka.Controls.Add(this.dataOtstypki);
            this.tabPromSpravka.Controls.Add(this.buttonSpravkaProm);
            this.tabPromSpravka.Controls.Add(this.label2);
            this.tabPromSpravka.Controls.Add(this.comboStoki2);
            this.tabPromSpravka.Location = new System.Drawing.Point(4, 22);
            this.tabPromSpravka.Name = "tabPromSpravka";
            this.tabPromSpravka.Size = new System.Drawing.Size(616, 430);
            this.tabPromSpravka.TabIndex = 1;
            this.tabPromSpravka.Text = "Справка промоции";
            this.tabPromSpravka.UseVisualStyleBackColor = true;
            // buttonDeActivate
            this.buttonDeActivate.Location = new System.Drawing.Point(302, 12);
            this.buttonDeActivate.Name = "buttonDeActivate";
            this.buttonDeActivate.Size = new System.Drawing.Size(98, 37);
            this.buttonDeActivate.TabIndex = 11;
            this.buttonDeActivate.Text = "Активирай Деактивирай";
            this.buttonDeActivate.UseVisualStyleBackColor = true;
            this.buttonDeActivate.Click += new System.EventHandler(this.buttonDeActivate_Click);
            // buttonDelete
            this.buttonDelete.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(406, 12);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(98, 37);
            this.buttonDelete.TabIndex = 10;
            this.buttonDelete.Text = "Изтрий  ";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // dataOtstypki
            this.dataOtstypki.AllowUserToAddRows = false;
            this.dataOtstypki.AllowUserToDeleteRows = false;
            this.dataOtstypki.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataOtstypki.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nomer,
            this.cena_vid,
            this.Cena,
            this.valuta,
            this.otstypka,
            this.kontragent,
            this.magazin,
            this.aktivna,
            this.validna_data_start,
            this.Validna_data_edn});
            this.dataOtstypki.Location = new System.Drawing.Point(0, 69);
            this.dataOtstypki.Name = "dataOtstypki";
            this.dataOtstypki.ReadOnly = true;
            this.dataOtstypki.Size = new System.Drawing.Size(616, 358);
            this.dataOtstypki.TabIndex = 9;
            // nomer
            this.nomer.HeaderText = "Номер";
            this.nomer.Name = "nomer";
            this.nomer.ReadOnly = true;
            this.nomer.Width = 55;
            // cena_vid
            this.cena_vid.HeaderText = "Вид цена";
            this.cena_vid.Name = "cena_vid";
            this.cena_vid.ReadOnly = true;
            this.cena_vid.Width = 80;
            // Cena
            this.Cena.HeaderText = "Цена";
            this.Cena.Name = "Cena";
            this.Cena.ReadOnly = true;
            this.Cena.Width = 55;
            // valuta
            this.valuta.HeaderText = "Валута";
            this.valuta.Name = "valuta";
            this.valuta.ReadOnly = true;
            this.valuta.Width = 50;
            // otstypka
            this.otstypka.HeaderText = "ТО%";
            this.otstypka.Name = "otstypka";
            this.otstypka.ReadOnly = true;
            this.otstypka.Width = 50;
            // kontragent
            this.kontragent.HeaderText = "Контрагент";
            this.kontragent.Name = "kontragent";
            this.kontragent.ReadOnly = true;
            // magazin
            this.magazin.HeaderText = "Магазин";
            this.magazin.Name = "magazin";
            this.magazin.ReadOnly = true;
            // aktivna
            this.aktivna.HeaderText = "Активна";
            this.aktivna.Name = "aktivna";
            this.aktivna.ReadOnly = true;
            this.aktivna.Width = 50;
            // validna_data_start
            this.validna_data_start.HeaderText = "Валидна от";
            this.validna_data_start.Name = "validna_data_start";
            this.validna_data_start.ReadOnly = true;
            this.validna_data_start.Width = 80;
            // Validna_data_edn
            this.Validna_data_edn.HeaderText = "Валидна до";
            this.Validna_data_edn.Name = "Validna_data_edn";
            this.Validna_data_edn.ReadOnly = true;
            this.Validna_data_edn.Width = 80;
            // buttonSpravkaProm
            this.buttonSpravkaProm.Image = global::EvteLin.Properties.Resources.bar_chart;
            this.buttonSpravkaProm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSpravkaProm.Location = new System.Drawing.Point(510, 12);
            this.buttonSpravkaProm.Name = "buttonSpravkaProm";
            this.buttonSpravkaProm.Size = new System.Drawing.Size(98, 37);
            this.buttonSpravkaProm.TabIndex = 8;
            this.buttonSpravkaProm.Text = "Направи  справка";
            this.buttonSpravkaProm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSpravkaProm.UseVisualStyleBackColor = true;
            this.buttonSpravkaProm.Click += new System.EventHandler(this.buttonSpravkaProm_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Стоки";
            // comboStoki2
            this.comboStoki2.FormattingEnabled = true;
            this.comboStoki2.Location = new System.Drawing.Point(8, 28);
            this.comboStoki2.Name = "comboStoki2";
            this.comboStoki2.Size = new System.Drawing.Size(147, 21);
            this.comboStoki2.TabIndex = 6;
            this.comboStoki2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboStoki2_KeyUp);
            // PromOtstForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 484);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PromOtstForm";
            this.Text = "Промоции и отстъпки";
            this.Load += new System.EventHandler(this.PromOtstForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabCeni.ResumeLayout(false);
            this.tabCeni.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCeni)).EndInit();
            this.tabPromSpravka.ResumeLayout(false);
            this.tabPromSpravka.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataOtstypki)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
