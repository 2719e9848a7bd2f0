/*
 * Windows Forms partial class for an order screen that keeps its line items in two parallel
 * stores: the rows of dataGridView and the prodStoki array, where entry i always describes grid
 * row i. izchisliCeni walks the grid, reads each row's currency and adds that entry's amounts to
 * the shared total fields, converting through exchange rates read from the valutni_kursove table
 * for the date in dateTime. It then writes the totals to the text boxes and the total label.
 * unLockProdajba switches the order's input controls on or off together, and the private helpers
 * convert between numbers and text with a dot as the decimal mark while the current culture may
 * use a comma.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace EvteLin
{
    public partial class PorychkaForm : Form
    {
        /// <summary>
        /// Record keys for the selections on the form; each starts at 0 until code sets it.
        /// </summary>
        private long pkKontragent = 0, pkMagazin = 0, pkSlujitel = 0, pkSklad = 0, pkRabMqsto = 0,
             pkStoki = 0, pkMerniEd = 0, pkValuta = 0, pkProdValuta = 0;
        private string glValuta;
        private bool changed = false;
        private short nov_star = 0;
        /// <summary>
        /// Running totals rebuilt from zero on every izchisliCeni call; obshto is derived from them
        /// as smetkaTO + dds, so it is valid only after a full pass.
        /// </summary>
        private double smetka = 0, smetka_dds = 0, smetkaTO = 0, tyrgOtstypka = 0, obshto = 0, dds = 0;       
        private bool zapazena = false;
        private bool allowDGVchange = true;
        private int stokaIndex = 0;
        /// <summary>
        /// Fixed capacity of 100 line items, indexed in step with the grid rows; only the first
        /// prodStokiCount slots are in use.
        /// </summary>
        private StrucProdStoki[] prodStoki = new StrucProdStoki[100];
        /// <summary>
        /// prodStokiCount is the number of used prodStoki slots and must drop by one whenever a
        /// grid row is removed, as deleteRow does.
        /// </summary>
        private int prodStokiIndex = 0, prodStokiCount = 0;
        private Convertirane convertirane = new Convertirane();
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private TextBox textNomer;
        private Label labelNomer;
        private DateTimePicker dateTime;
        private ComboBox comboKontragent;
        private ComboBox comboMagazin;
        private ComboBox comboSlujitel;
        private ComboBox comboSklad;
        private ComboBox comboRabMqsto;
        private Label labelKontragent;
        private Label labelDate;
        private Label labelMagazin;
        private Label labelSlujitel;
        private Label labelSklad;
        private Label labelRabMqsto;
        private DataGridView dataGridView;
        private Panel panel;
        private TextBox textKolichestvo;
        private ComboBox comboStoki;
        private ComboBox comboMerniEd;
        private ComboBox comboValuti;
        private TextBox textEdCena;
        private TextBox textDDSprocent;
        private TextBox textEd_cena_dds;
        private TextBox textTO;
        private OdbcConnection con;
        private OdbcCommand Command;
        private Button buttonAdd;
        private Button buttonRemove;
        private Button buttonUndo;
        private TextBox textSmetka;
        private TextBox textStoinostDDS;
        private TextBox textTyrgOtstypka;
        private Label label2;
        private Label labelCena;
        private TextBox textSmetkaDDS;
        private Button buttonSave;
        private Label labelDDS;
        private Label labelTO;
        private Label labelTotal;
        private Button buttonPay;
        private ToolStripMenuItem tekushtaProdajbaToolStripMenuItem;
        private ToolStripMenuItem spravkiToolStripMenuItem;
        private ToolStripMenuItem fakturiraneToolStripMenuItem;
        private Label labelValuta;
        private ComboBox comboObshtoValuta;
        private Button buttonNagore;
        private Button buttonNadolu;
        private Button buttonSaveArt;
        private Button buttonCancel;
        private DataGridViewTextBoxColumn stoka;
        private DataGridViewTextBoxColumn Kolichestvo;
        private DataGridViewComboBoxColumn merna_edinica;
        private DataGridViewTextBoxColumn Ed_cena;
        private DataGridViewTextBoxColumn DDS_procent;
        private DataGridViewTextBoxColumn ed_cena_dds;
        private DataGridViewComboBoxColumn valuta;
        private DataGridViewTextBoxColumn TO;
        private DataGridViewTextBoxColumn cena;
        private DataGridViewTextBoxColumn cena_dds;
        private DataGridViewTextBoxColumn cena_TO;
        private DataGridViewTextBoxColumn cena_dds_to;
        private Label labelDeadLine;
        private DateTimePicker dateDeadLinePick;
        private TextBox textBox1;
        private PictureBox pictureBox1;
        private GroupBox groupBarkod;
        private Label labelDone;
        private ToolStripMenuItem newSaleToolStripMenuItem;
        private ToolStripMenuItem loadSaleToolStripMenuItem;
        private ToolStripMenuItem doneToolStripMenuItem;
        private ToolStripMenuItem undoneToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem IzdFakturaToolStripMenuItem;
        private CheckBox checkDobavi;
        private Label label1;
        private DateTimePicker dateDostKraenSrok;
        private Label label3;
        private DateTimePicker dateDostNaiRano;
        private DateTimePicker dateDostJelanaData;
        private Label label4;
        private ToolStripMenuItem DostavkaToolStripMenuItem;
        private ToolStripMenuItem PrintToolStripMenuItem;
        private ToolStripMenuItem ZameniToolStripMenuItem;
        private ToolStripMenuItem FindDostToolStripMenuItem;
        private ToolStripMenuItem stokiToolStripMenuItem;
        private ToolStripMenuItem изпълнениеНаПоръчкаToolStripMenuItem;
        private ToolStripMenuItem ProdajbaToolStripMenuItem;
        public PorychkaForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// FormClosed handler for another window: re-enables this form and recomputes the totals in
        /// the currency currently shown in comboObshtoValuta.
        /// </summary>
        private void formEnable(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            izchisliCeni(comboObshtoValuta.Text);
        }
        /// <summary>
        /// true disables and false enables the same set of controls, so the two branches must be
        /// kept in step when a control is added; buttonSaveArt and buttonCancel are left as they
        /// are either way.
        /// </summary>
        private void unLockProdajba(bool TrueLock_FalseUnlock)
        {
            try
            {
                if (TrueLock_FalseUnlock == true)
                {
                    dateTime.Enabled = false;
                    comboKontragent.Enabled = false;
                    comboMagazin.Enabled = false;
                    comboSlujitel.Enabled = false;
                    comboSklad.Enabled = false;
                    comboRabMqsto.Enabled = false;
                    textBox1.Enabled = false;
                    comboStoki.Enabled = false;
                    textKolichestvo.Enabled = false;
                    comboMerniEd.Enabled = false;
                    textEdCena.Enabled = false;
                    textEd_cena_dds.Enabled = false;
                    textDDSprocent.Enabled = false;
                    textTO.Enabled = false;
                    comboValuti.Enabled = false;
                    textTO.Enabled = false;
                    buttonAdd.Enabled = false;
                    buttonRemove.Enabled = false;
                    buttonUndo.Enabled = false;
                    buttonNagore.Enabled = false;
                    buttonNadolu.Enabled = false;
                    buttonSave.Enabled = false;
                    buttonPay.Enabled = false;
                    doneToolStripMenuItem.Enabled = false;
                    fakturiraneToolStripMenuItem.Enabled = false;
                    comboObshtoValuta.Enabled = false;
                }
                else
                {
                    dateTime.Enabled = true;
                    comboKontragent.Enabled = true;
                    comboMagazin.Enabled = true;
                    comboSlujitel.Enabled = true;
                    comboSklad.Enabled = true;
                    comboRabMqsto.Enabled = true;
                    textBox1.Enabled = true;
                    comboStoki.Enabled = true;
                    textKolichestvo.Enabled = true;
                    comboMerniEd.Enabled = true;
                    textEdCena.Enabled = true;
                    textEd_cena_dds.Enabled = true;
                    textDDSprocent.Enabled = true;
                    textTO.Enabled = true;
                    comboValuti.Enabled = true;
                    textTO.Enabled = true;
                    buttonAdd.Enabled = true;
                    buttonRemove.Enabled = true;
                    buttonUndo.Enabled = true;
                    buttonNagore.Enabled = true;
                    buttonNadolu.Enabled = true;
                    buttonSave.Enabled = true;
                    buttonPay.Enabled = true;
                    doneToolStripMenuItem.Enabled = true;
                    fakturiraneToolStripMenuItem.Enabled = true;
                    comboObshtoValuta.Enabled = true;
                }
            }
            catch (Exception er)
            {
                // Any exception while switching controls is shown in a message box and the method
                // returns with only the controls before it changed.
                MessageBox.Show(er.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Selects the first comboStoki item whose text equals GlobalVars.Prodajbi.stokaTree; if
        /// none matches, the current selection stays as it is.
        /// </summary>
        private void treeFormClosed(object sender, FormClosedEventArgs e)
        {
            for (int i = 0; i < comboStoki.Items.Count; i++)
            {
                if (comboStoki.Items[i].ToString() == GlobalVars.Prodajbi.stokaTree)
                {
                    comboStoki.SelectedIndex = i;
                    return;
                }
            }
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b; null is passed back as null.
        /// </summary>
        private string sqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Counts the deliveries, not deleted, made on the order's account smetkaPK, so that an
        /// order that already has its delivery does not make a second one.
        /// </summary>
        private int dostavkiPoSmetka(long smetkaPK)
        {
            // ODBC binds the ? placeholder by position, so the parameter's name plays no part; the
            // connection and command are disposed when the block ends.
            using (OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr))
            using (OdbcCommand com = new OdbcCommand("select count(*) from dostavki where smetki_fk = ? and is_del = '0'", con))
            {
                com.Parameters.AddWithValue("smetki_fk", smetkaPK);
                con.Open();
                return Convert.ToInt32(com.ExecuteScalar());
            }
        }
        /// <summary>
        /// Recomputes all totals for the grid in the currency Valuta and shows them; both a child
        /// form closing and other callers rely on it to bring the text boxes up to date.
        /// </summary>
        public void izchisliCeni(string Valuta)
        {
            try
            {
                smetka = 0;
                smetka_dds = 0;
                tyrgOtstypka = 0;
                obshto = 0;
                dds = 0;
                smetkaTO = 0;
                // A row whose currency is Valuta adds its amounts as they are; any other row is
                // converted by a rate for the exact text of dateTime, and a row with no rate in
                // either direction for that date is left out of the totals.
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    // A cell with a null Value throws here; the catch then leaves the fields
                    // holding what was added so far and the text boxes unchanged.
                    if (dataGridView.Rows[i].Cells["valuta"].Value.ToString() == Valuta)
                    {
                        smetka += prodStoki[i].cena;
                        smetkaTO += prodStoki[i].cena_to;
                        smetka_dds += prodStoki[i].cena_dds;
                        // tyrgOtstypka collects the difference between the price before and after
                        // TO, and dds collects the tax part on the price after TO.
                        tyrgOtstypka += prodStoki[i].cena - prodStoki[i].cena_to;
                        dds += prodStoki[i].cena_dds_to - prodStoki[i].cena_to;
                    }
                    else
                    {
                        // Looks for a rate stored from the row's currency (pyrva) to Valuta; the
                        // count runs first so SelectDouble is only called when such a rate exists.
                        if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where " +
                            "a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" +
                            sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + sqlText(Valuta) +
                            "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' " +
                            "and c.is_del = '0'") > 0)
                        {
                            double vsp = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where " +
                                "a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and b.iniciali = '" +
                                sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and c.iniciali ='" + sqlText(Valuta) +
                                "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' " +
                                "and c.is_del = '0'");
                            // Direct rate: the amount is multiplied, e.g. cena 100 at kurs_prodava
                            // 1.95 adds 195 to smetka.
                            smetka += prodStoki[i].cena * vsp;
                            smetkaTO += prodStoki[i].cena_to * vsp;
                            smetka_dds += prodStoki[i].cena_dds * vsp;
                            tyrgOtstypka += (prodStoki[i].cena - prodStoki[i].cena_to) * vsp;
                            dds += (prodStoki[i].cena_dds_to - prodStoki[i].cena_to) * vsp;
                        }
                        else
                        {
                            // Falls back to a rate stored the other way round, from Valuta to the
                            // row's currency.
                            if (DataManip.SelectInt("select count(*) from valutni_kursove a, valuti b, valuti c where " +
                                "a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + sqlText(Valuta) +
                                "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' " +
                                "and c.is_del = '0'") > 0)
                            {
                                double vsp = DataManip.SelectDouble("select a.kurs_prodava from valutni_kursove a, valuti b, valuti c where " +
                                    "a.pyrva_valuti_fk = b.pk and a.vtora_valuti_fk = c.pk and c.iniciali = '" +
                                    sqlText(dataGridView.Rows[i].Cells["valuta"].Value.ToString()) + "' and b.iniciali ='" + sqlText(Valuta) +
                                    "'and a.data = '" + sqlText(dateTime.Text) + "' and a.is_del = '0' and b.is_del = '0' " +
                                    "and c.is_del = '0'");
                                // Inverse rate: the amount is divided, e.g. cena 100 at
                                // kurs_prodava 1.95 adds about 51.28.
                                smetka += prodStoki[i].cena / vsp;
                                smetkaTO += prodStoki[i].cena_to / vsp;
                                smetka_dds += prodStoki[i].cena_dds / vsp;
                                tyrgOtstypka += (prodStoki[i].cena - prodStoki[i].cena_to) / vsp;
                                dds += (prodStoki[i].cena_dds_to - prodStoki[i].cena_to) / vsp;
                            }
                        }
                    }
                }
                // The Convertirane class formats the text boxes; the private doubleToMoney below
                // is not used here.
                Convertirane conv = new Convertirane();
                textSmetka.Text = conv.doubleToMoney(smetka, 2);
                textSmetkaDDS.Text = conv.doubleToMoney(smetka_dds, 2);
                textStoinostDDS.Text = conv.doubleToMoney(dds, 2);
                textTyrgOtstypka.Text = conv.doubleToMoney(tyrgOtstypka, 2);
                // Selects the item equal to Valuta; the last match wins, and with no match the
                // selection stays as it was and the label shows that item's text.
                for (int i = 0; i < comboObshtoValuta.Items.Count; i++)
                {
                    if (comboObshtoValuta.Items[i].ToString() == Valuta)
                        comboObshtoValuta.SelectedIndex = i;
                }
                // Worked example: smetkaTO 80 and dds 16 give obshto 96, shown as "Общо " followed
                // by the formatted 96 and the currency text.
                obshto = smetkaTO + dds;
                labelTotal.Text = "Общо " + conv.doubleToMoney(obshto, 2) + comboObshtoValuta.Text;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Converts with the current culture, turns a comma into a dot and cuts to zap decimals
        /// without rounding: 12.345 with zap 2 gives 12.34, 12.5 gives 12.50, and a whole number
        /// such as 7 gives 7.00.
        /// </summary>
        private string doubleToMoney(double money, int zap)
        {
            string mon;
            mon = System.Convert.ToString(money);
            mon = mon.Replace(',', '.');
            if (mon.Contains("."))
            {
                // Digits after the dot are the length minus the dot's position plus one; Remove
                // keeps the dot and zap digits after it.
                if (mon.Length - (mon.LastIndexOf('.') + 1) > zap)
                    mon = mon.Remove(mon.LastIndexOf('.') + zap + 1);
                else
                    if (mon.Length - (mon.LastIndexOf('.') + 1) < zap)
                        for (int i = 1; i < zap; i++)
                            mon += "0";
            }
            else
                mon += ".00";
            return mon;
        }
        /// <summary>
        /// Same cutting rule applied to text that is already a number: "3,456" gives "3.45", "3,5"
        /// gives "3.50", and "3" gives "3.00"; when short, only one zero is added.
        /// </summary>
        private string stringToMoney(string mon, int zap)
        {
            mon = mon.Replace(',', '.');
            if (mon.Contains("."))
            {
                if (mon.Length - (mon.LastIndexOf('.') + 1) > zap)
                    mon = mon.Remove(mon.LastIndexOf('.') + zap + 1);
                else
                    if (mon.Length - (mon.LastIndexOf('.') + 1) < zap)
                        mon += "0";
            }
            else
                mon += ".00";
            return mon;
        }
        /// <summary>
        /// Culture-formatted number with a comma turned into a dot, e.g. 2,5 under a comma culture
        /// becomes "2.5".
        /// </summary>
        private string doubleToString(double chislo)
        {
            string str;
            str = System.Convert.ToString(chislo);
            str = str.Replace(',', '.');
            return str;
        }
        /// <summary>
        /// Reverse of doubleToString: swaps a dot for the current culture's decimal separator
        /// before parsing, so "2.5" parses as two and a half under both dot and comma cultures.
        /// </summary>
        private double stringToDouble(string str)
        {
            try
            {
                MathOps mat = new MathOps();
                double chislo;
                // Convert.ToChar on a string needs exactly one character, so the separator must be
                // a single character.
                char decimalChar = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                chislo = mat.StringToDouble(str.Replace('.', decimalChar));
                return chislo;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unparsable text shows its error and yields 0, which callers see the same as a
                // real zero.
                return 0;
            }
        }
        /// <summary>
        /// Puts kletka in column kolona of the last grid row. Mono's cell collection inserts on set
        /// and pushes the old cell one column on, so that one is taken out again; .NET replaces it.
        /// </summary>
        private void zameniKletka(int kolona, DataGridViewCell kletka)
        {
            DataGridViewRow row = dataGridView.Rows[dataGridView.Rows.Count - 1];
            row.Cells[kolona] = kletka;
            // The cell count exceeding the column count is the sign that the set inserted rather
            // than replaced; when they are equal nothing is removed.
            if (row.Cells.Count > dataGridView.Columns.Count)
                row.Cells.RemoveAt(kolona + 1);
        }
        /// <summary>
        /// Removes entry Index from prodStoki by shifting later entries down one place and reducing
        /// the count; the grid row itself is not touched, so the caller removes it to keep indexes
        /// aligned.
        /// </summary>
        private void deleteRow(int Index)
        {
            // A negative Index, such as -1 when no row is selected, leaves the array and count
            // unchanged.
            if (Index >= 0)
            {
                // Example: count 4 holding a,b,c,d and Index 1 gives a,c,d with count 3; slot 3
                // still holds d but lies beyond the count.
                for (int i = Index; i < prodStokiCount - 1; i++)
                {
                    prodStoki[i] = prodStoki[i + 1];
                }
                prodStokiCount--;
            }
        }
    }
}
