/*
 * Holds the delivery form's line items in fixed arrays whose indexes follow the grid rows, and
 * recomputes its totals in one chosen currency using exchange rates read from the database for the
 * form's date. Handlers for closing child forms re-enable the form, reload or reselect combo
 * entries from shared global values, and recompute the totals. Small helpers lock or unlock the
 * input controls, escape text for SQL literals, and convert between numbers and dot-decimal
 * strings. The grid's column widths and visibility are saved to and loaded from one XML file that
 * both methods use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using EvteLin.Properties;
using System.Xml;
using CrystalDecisions.Shared;

namespace EvteLin
{
    public partial class DostavkaForm : Form
    {
        private Convertirane convertirane = new Convertirane();
        private bool changed = false;
        private bool nov_star = true;
        private double smetka = 0;
        private double smetka_dds = 0;
        private double smetkaTO = 0;
        private double tyrgOtstypka = 0;
        private double obshto = 0;
        private double dds = 0;
        private bool allowDGVchange = true;
        private int stokaIndex = 0;
        private bool stokova = false;
        private bool clicked = false;
        private string kod = "";

        /// <summary>
        /// Slot i holds the amounts for grid row i, and izchisliCeni reads it by row index, so the
        /// array order must follow the grid order; room is fixed at 100 rows.
        /// </summary>
        StrucProdStoki[] prodStoki = new StrucProdStoki[100];
        private int prodStokiIndex = 0;
        /// <summary>
        /// Number of filled slots in prodStoki; deleteRow lowers it after shifting later entries
        /// down.
        /// </summary>
        private int prodStokiCount = 0;

        /// <summary>
        /// Serial data keyed by grid row index, written by serialClose for the current row.
        /// </summary>
        StrucSerials[] serials = new StrucSerials[100];
        private int serialsIndex = 0;
        private int serialsCount = 0;

        // Списък съдържащ баркодовете, които съдържаме в листа dataGridView
        List<string> ImportiraniBarcodove = new List<string>();

        
        public DostavkaForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs when a child form closes: it re-enables this form and recomputes the totals in the
        /// currency now shown in comboObshtoValuta, because the child may have changed the lines.
        /// </summary>
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            this.izchisliCeni(this.comboObshtoValuta.Text);
        }

        private void treeFormClosed(object sender, FormClosedEventArgs e)
        {
            // Selects the item whose text exactly equals the value the tree form left in
            // GlobalVars; if nothing matches, the current selection is kept.
            for (int index = 0; index < this.comboStoki.Items.Count; ++index)
            {
                if (this.comboStoki.Items[index].ToString() == GlobalVars.Prodajbi.stokaTree)
                {
                    this.comboStoki.SelectedIndex = index;
                    break;
                }
            }
        }

        private void stoki_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The list is cleared first, so reloading after each stock form close does not
                // duplicate entries.
                this.comboStoki.Items.Clear();
                this.Command.CommandText = "Select ime, reg_number from stoki where is_del = '0' and materialna = '1' order by ime asc";
                if (this.Command.Connection.State == ConnectionState.Closed)
                    this.Command.Connection.Open();
                OdbcDataReader odbcDataReader = this.Command.ExecuteReader();
                // Each item is built as "reg_number. ime", and stoki.stoka must match that exact
                // text to be reselected below.
                while (odbcDataReader.Read())
                    this.comboStoki.Items.Add((object)((string)odbcDataReader["reg_number"] + ". " + (string)odbcDataReader["ime"]));
                this.Command.Connection.Close();
                if (GlobalVars.stoki.zaredi)
                {
                    for (int index = 0; index < this.comboStoki.Items.Count; ++index)
                    {
                        long num = DataManip.ConvertPK.StringToPK(this.comboStoki.Items[index].ToString());
                        // Matching is by full item text; the first match wins and the loop stops
                        // there.
                        if (this.comboStoki.Items[index].ToString() == GlobalVars.stoki.stoka)
                        {
                            this.comboStoki.SelectedIndex = index;
                            break;
                        }
                    }
                }
                // The flags are reset only when checkCall is set; otherwise both stay as they were
                // for the next caller.
                if (!GlobalVars.Nalichnosti.checkCall)
                    return;
                GlobalVars.stoki.zaredi = false;
                GlobalVars.Nalichnosti.checkCall = false;
            }
            catch (Exception ex)
            {
                // The connection is closed on failure too, since the next use opens it only when
                // it is closed.
                this.Command.Connection.Close();
                int num = (int)MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Called when the serial entry form returns: the form is re-enabled and the serial data is
        /// stored at the current grid row's index, which is also kept as stokaPK. The serial is
        /// shown in the grid cell at position 12.
        /// </summary>
        public void serialClose(string serial, DateTime validnaDo, string uslovie)
        {
            this.Enabled = true;
            this.serials[this.dataGridView.CurrentRow.Index].stokaPK = this.dataGridView.CurrentRow.Index;
            this.serials[this.dataGridView.CurrentRow.Index].serial = serial;
            this.serials[this.dataGridView.CurrentRow.Index].validnaDo = validnaDo;
            this.serials[this.dataGridView.CurrentRow.Index].uslovie = uslovie;
            this.dataGridView.Rows[this.dataGridView.CurrentRow.Index].Cells[12].Value = (object)serial;
        }

        /// <summary>
        /// A true argument disables all the header and line entry controls plus the save, pay and
        /// invoicing commands; false enables them again.
        /// </summary>
        private void unLockProdajba(bool TrueLock_FalseUnlock)
        {
            try
            {
                if (TrueLock_FalseUnlock)
                {
                    this.dateTime.Enabled = false;
                    this.comboKontragent.Enabled = false;
                    this.comboMagazin.Enabled = false;
                    this.comboSlujitel.Enabled = false;
                    this.comboSklad.Enabled = false;
                    this.comboRabMqsto.Enabled = false;
                    this.textBox1.Enabled = false;
                    this.comboStoki.Enabled = false;
                    this.textKolichestvo.Enabled = false;
                    this.comboMerniEd.Enabled = false;
                    this.textEdCena.Enabled = false;
                    this.textEd_cena_dds.Enabled = false;
                    this.textDDSprocent.Enabled = false;
                    this.textTO.Enabled = false;
                    this.comboValuti.Enabled = false;
                    this.textTO.Enabled = false;
                    this.buttonAdd.Enabled = false;
                    this.buttonRemove.Enabled = false;
                    this.buttonSave.Enabled = false;
                    this.buttonPay.Enabled = false;
                    this.doneToolStripMenuItem.Enabled = false;
                    this.fakturiraneToolStripMenuItem.Enabled = false;
                    this.comboObshtoValuta.Enabled = false;
                }
                else
                {
                    this.dateTime.Enabled = true;
                    this.comboKontragent.Enabled = true;
                    this.comboMagazin.Enabled = true;
                    this.comboSlujitel.Enabled = true;
                    this.comboSklad.Enabled = true;
                    this.comboRabMqsto.Enabled = true;
                    this.textBox1.Enabled = true;
                    this.comboStoki.Enabled = true;
                    this.textKolichestvo.Enabled = true;
                    this.comboMerniEd.Enabled = true;
                    this.textEdCena.Enabled = true;
                    this.textEd_cena_dds.Enabled = true;
                    this.textDDSprocent.Enabled = true;
                    this.textTO.Enabled = true;
                    this.comboValuti.Enabled = true;
                    this.textTO.Enabled = true;
                    this.buttonAdd.Enabled = true;
                    this.buttonRemove.Enabled = true;
                    this.buttonSave.Enabled = true;
                    this.buttonPay.Enabled = true;
                    this.doneToolStripMenuItem.Enabled = true;
                    this.fakturiraneToolStripMenuItem.Enabled = true;
                    this.comboObshtoValuta.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a quoted SQL literal:
        /// a'b becomes a''b and a\b becomes a\\b. Null is returned as it is.
        /// </summary>
        private static string sqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds every total from zero on each call, so it can run after any change. For each
        /// grid row it adds the row's prodStoki amounts in the target currency Valuta. A row in
        /// another currency uses the selling rate for the form's date: a rate stored as row
        /// currency to Valuta multiplies the amounts, a rate stored the other way divides them, and
        /// a row with neither pair adds nothing.
        /// </summary>
        public void izchisliCeni(string Valuta)
        {
            try
            {
                this.smetka = 0.0;
                this.smetka_dds = 0.0;
                this.tyrgOtstypka = 0.0;
                this.obshto = 0.0;
                this.dds = 0.0;
                this.smetkaTO = 0.0;
                for (int StokaKolichestvo = 0; StokaKolichestvo < this.dataGridView.Rows.Count; ++StokaKolichestvo)
                {
                    // Row i of the grid is read together with prodStoki[i], so both must stay in
                    // step when rows are added or removed.
                    if (this.dataGridView.Rows[StokaKolichestvo].Cells["valuta"].Value.ToString() == Valuta)
                    {
                        this.smetka += this.prodStoki[StokaKolichestvo].cena;
                        this.smetkaTO += this.prodStoki[StokaKolichestvo].cena_to;
                        this.smetka_dds += this.prodStoki[StokaKolichestvo].cena_dds;
                        // The discount is the list price minus the price after discount, and the
                        // VAT is the discounted gross price minus the discounted net price. For
                        // example, cena 100, cena_to 90 and cena_dds_to 108 add 10 to the discount
                        // and 18 to the VAT.
                        this.tyrgOtstypka += this.prodStoki[StokaKolichestvo].cena - this.prodStoki[StokaKolichestvo].cena_to;
                        this.dds += this.prodStoki[StokaKolichestvo].cena_dds_to - this.prodStoki[StokaKolichestvo].cena_to;
                    }
                    else
                    {
                        double num2;
                        // First the direct pair is tried, with the row's currency as the first
                        // currency and Valuta as the second. With a rate of 2, a row price of 100
                        // adds 200.
                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + sqlText(this.dataGridView.Rows[StokaKolichestvo].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(this.dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                        {
                            // Like the count query above, this select filters on is_del.
                            string strSQL = "select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" + sqlText(this.dataGridView.Rows[StokaKolichestvo].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(this.dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                            num2 = DataManip.SelectDouble(strSQL);
                            this.smetka += this.prodStoki[StokaKolichestvo].cena * num2;
                            this.smetkaTO += this.prodStoki[StokaKolichestvo].cena_to * num2;
                            this.smetka_dds += this.prodStoki[StokaKolichestvo].cena_dds * num2;
                            this.tyrgOtstypka += (this.prodStoki[StokaKolichestvo].cena - this.prodStoki[StokaKolichestvo].cena_to) * num2;
                            this.dds += (this.prodStoki[StokaKolichestvo].cena_dds_to - this.prodStoki[StokaKolichestvo].cena_to) * num2;
                        }
                        else
                        {
                            // Then the reverse pair is tried, with Valuta first and the row's
                            // currency second, so the amounts are divided. With a rate of 2, a row
                            // price of 100 adds 50.
                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + sqlText(this.dataGridView.Rows[StokaKolichestvo].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(this.dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'") > 0)
                            {
                                string strSQL = "select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" + sqlText(this.dataGridView.Rows[StokaKolichestvo].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + sqlText(Valuta) + "'and a.data = '" + sqlText(this.dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' and c.is_del = '0'";
                                num2 = DataManip.SelectDouble(strSQL);
                                this.smetka += this.prodStoki[StokaKolichestvo].cena / num2;
                                this.smetkaTO += this.prodStoki[StokaKolichestvo].cena_to / num2;
                                this.smetka_dds += this.prodStoki[StokaKolichestvo].cena_dds / num2;
                                this.tyrgOtstypka += (this.prodStoki[StokaKolichestvo].cena - this.prodStoki[StokaKolichestvo].cena_to) / num2;
                                this.dds += (this.prodStoki[StokaKolichestvo].cena_dds_to - this.prodStoki[StokaKolichestvo].cena_to) / num2;
                            }
                        }
                    }
                }
                Convertirane convertirane = new Convertirane();
                this.textSmetka.Text = convertirane.doubleToMoney(this.smetka, 2);
                this.textSmetkaDDS.Text = convertirane.doubleToMoney(this.smetka_dds, 2);
                this.textStoinostDDS.Text = convertirane.doubleToMoney(this.dds, 2);
                this.textTyrgOtstypka.Text = convertirane.doubleToMoney(this.tyrgOtstypka, 2);
                // Unless clicked is set, the total currency combo is moved to Valuta; the loop
                // does not stop, so if two items match, the last one is selected.
                if (!this.clicked)
                {
                    for (int index = 0; index < this.comboObshtoValuta.Items.Count; ++index)
                    {
                        if (this.comboObshtoValuta.Items[index].ToString() == Valuta)
                            this.comboObshtoValuta.SelectedIndex = index;
                    }
                }
                // The grand total is the discounted net amount plus the VAT; in the example above,
                // 90 plus 18 gives 108.
                this.obshto = this.smetkaTO + this.dds;
                this.labelTotal.Text = "Общо " + convertirane.doubleToMoney(this.obshto, 2) + this.comboObshtoValuta.Text;
            }
            catch (Exception ex)
            {
                int num3 = (int)MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Converts a number to text with a dot as the decimal mark, cut to zap decimals, and pads
        /// it with zap minus 1 zeros. For example, with zap 2, 3.14159 becomes "3.14", 1.5 becomes
        /// "1.50", and 7 becomes "7.00".
        /// </summary>
        private string doubleToMoney(double money, int zap)
        {
            string str = Convert.ToString(money);
            string input = str.Replace(',', '.');
            if (input.Contains("."))
            {
                if (input.Length - (input.LastIndexOf('.') + 1) > zap)
                    input = input.Remove(input.LastIndexOf('.') + zap + 1);
                else if (input.Length - (input.LastIndexOf('.') + 1) < zap)
                {
                    for (int index = 1; index < zap; ++index)
                        input += "0";
                }
            }
            else
                input += ".00";
            return input;
        }

        /// <summary>
        /// Works like doubleToMoney on text, but pads at most one zero, so "1.5" becomes "1.50" and
        /// "1" becomes "1.00".
        /// </summary>
        private string stringToMoney(string mon, int zap)
        {
            string mon1 = mon;
            string str = mon1.Replace(',', '.');
            if (str.Contains("."))
            {
                if (str.Length - (str.LastIndexOf('.') + 1) > zap)
                    str = str.Remove(str.LastIndexOf('.') + zap + 1);
                else if (str.Length - (str.LastIndexOf('.') + 1) < zap)
                    str += "0";
            }
            else
                str += ".00";
            return str;
        }

        /// <summary>
        /// Convert.ToString uses the current culture, so a decimal comma is turned into a dot; 12,5
        /// becomes "12.5".
        /// </summary>
        private string doubleToString(double chislo)
        {
            string str = Convert.ToString(chislo);
            string input = str.Replace(',', '.');
            return input;
        }

        private double stringToDouble(string str)
        {
            try
            {
                // Dots are changed to the current culture's decimal separator before parsing, so
                // text with a dot decimal parses on comma cultures too.
                double num1 = new MathOps().StringToDouble(str.Replace('.', Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)));
                // If the text starts with a minus sign, the parsed value is negated.
                if (str.Substring(0, 1) == "-")
                {
                    num1 = -num1;
                }
                return num1;
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0.0;
            }
        }

        /// <summary>
        /// Selects the counterparty by comparing the key parsed from each item's text with the key
        /// parsed from the global value, not by comparing the full text.
        /// </summary>
        public void findKontr(object sender, FormClosedEventArgs e)
        {
            for (int index = 0; index < this.comboKontragent.Items.Count; ++index)
            {
                long num1 = DataManip.ConvertPK.StringToPK(this.comboKontragent.Items[index].ToString());
                long num2 = DataManip.ConvertPK.StringToPK(GlobalVars.Prodajbi.kontragent);
                if (num1 == num2)
                {
                    this.comboKontragent.SelectedIndex = index;
                    break;
                }
            }
        }

        /// <summary>
        /// Shifts every later entry down by one to close the gap, so the indexes match the grid
        /// again after its row is removed; a negative index does nothing.
        /// </summary>
        private void deleteRow(int Index)
        {
            if (Index < 0)
                return;
            for (int index = Index; index < this.prodStokiCount - 1; ++index)
                this.prodStoki[index] = this.prodStoki[index + 1];
            --this.prodStokiCount;
        }

        /// <summary>
        /// Closes the gap in serials the same way deleteRow does for prodStoki; a negative index
        /// does nothing.
        /// </summary>
        private void deleteSerial(int Index)
        {
            if (Index < 0)
                return;
            for (int index = Index; index < this.serialsCount; ++index)
                this.serials[index] = this.serials[index + 1];
            --this.serialsCount;
        }

        private void getColumnParameters() //зареждане
        {
            // Reads the file that setColumnParameters writes, from the conf folder under the
            // application's base directory.
            XmlTextReader xmlTextReader = new XmlTextReader(AppDomain.CurrentDomain.BaseDirectory + @"\conf\DostDataGridCols.xml");
            xmlTextReader.DtdProcessing = DtdProcessing.Ignore;
            xmlTextReader.ReadToFollowing("DataGridView");
            while (xmlTextReader.Read())
            {
                // Only elements with a name attribute are used; each one sets that column's width
                // from size and makes it visible only when visible is exactly "true".
                if (xmlTextReader.GetAttribute("name") != null)
                {
                    this.dataGridView.Columns[xmlTextReader.GetAttribute("name")].Width = Convert.ToInt32(xmlTextReader.GetAttribute("size"));
                    this.dataGridView.Columns[xmlTextReader.GetAttribute("name")].Visible = xmlTextReader.GetAttribute("visible") == "true";
                }
            }
            xmlTextReader.Close();
        }

        private void setColumnParameters()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = ("\t");
            XmlWriter writer = XmlWriter.Create(AppDomain.CurrentDomain.BaseDirectory + @"\conf\DostDataGridCols.xml", settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("DataGridView");
            for (int x = 0; x < this.dataGridView.Columns.Count; x++)
            {
                writer.WriteStartElement("Column");
                writer.WriteAttributeString("name", this.dataGridView.Columns[x].Name);
                writer.WriteAttributeString("size", this.dataGridView.Columns[x].Width.ToString());
                // The visible value is written in lower case because getColumnParameters treats
                // only the exact text "true" as visible.
                writer.WriteAttributeString("visible", this.dataGridView.Columns[x].Visible.ToString().ToLower());
                writer.WriteEndElement(); // end of the Column element
            }
            writer.WriteEndElement(); // end of DataGridView element
            writer.WriteEndDocument();
            writer.Close();
        }


    }
}
