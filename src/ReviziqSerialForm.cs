/*
 * Records a warehouse audit by serial number. On load, product, warehouse, shop and employee lists
 * are filled from the database through the shared command. Choosing a shop loads its workplaces,
 * choosing a product loads its units and delivered serial numbers, and choosing a serial fills the
 * computed quantity from a stored procedure. Each Add copies one validated entry into the revizii
 * buffer and the grid. Save writes the header once, then the buffered lines under that header's
 * key, then walks every grid row to mark or unmark serials as not present. Add, Remove and Save
 * share reviziiCount, nov_star and revPrefix.
 */
namespace EvteLin
{
    using System;
    using System.Data.Odbc;
    using System.Globalization;
    using System.Windows.Forms;

    public class ReviziqSerialForm : Form
    {
        private MenuStrip menuStrip1;
        private Label label1;
        private DateTimePicker dateTime;
        private Label label2;
        private TextBox textKomentar;
        private Label label3;
        private ComboBox comboSklad;
        private Label label4;
        private ComboBox comboMagazin;
        private Label label5;
        private ComboBox comboRabMqsto;
        private ComboBox comboSlujitel;
        private Label label6;
        private Label label7;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private TextBox textBarkod;
        private ComboBox comboStoki;
        private Label label8;
        private TextBox textPrebroeni;
        private ComboBox comboMerniEd;
        private Label label9;
        private Label label10;
        private TextBox textIzchisleni;
        private Label label11;
        private ComboBox comboVina;
        private Label label12;
        private Label label13;
        private ComboBox comboPrichina;
        private CheckBox checkKorigirai;
        private Button buttonAdd;
        private Button buttonRemove;
        private DataGridView dataGrid;
        private Button buttonSave;
        private StatusStrip statusStrip1;
        /// <summary>
        /// com's Connection is set to con in InitializeComponent, and the Load handler sets con's
        /// connection string, so com can run only after Load. Each handler opens and closes the
        /// connection around its own queries.
        /// </summary>
        private OdbcCommand com;
        private OdbcConnection con;
        private DataGridViewTextBoxColumn stoka;
        private DataGridViewTextBoxColumn prebroeni;
        private DataGridViewTextBoxColumn Merni_ed;
        private DataGridViewTextBoxColumn izchisleni;
        private DataGridViewTextBoxColumn vina;
        private DataGridViewTextBoxColumn prichina;
        private DataGridViewTextBoxColumn korigiri;
        private DataGridViewTextBoxColumn serial;
        private ComboBox comboSerial;
        /// <summary>
        /// Holds up to 100 pending audit lines. Slots 0 to reviziiCount-1 are the lines not yet
        /// written by buttonSave. After a save the count returns to 0 while the grid keeps its
        /// rows.
        /// </summary>
        private Reviziq[] revizii = new Reviziq[100];
        private int reviziiCount = 0;
        /// <summary>
        /// Starts at 1, meaning no header row exists yet. buttonSave sets it to 2 after inserting
        /// the header, so later saves reuse revPrefix instead of generating a new header. The value
        /// 2 also enables the not-present marking pass.
        /// </summary>
        private short nov_star = 1;
        /// <summary>
        /// Primary key of the header written on the first save; every later line is inserted with
        /// this value as its parent key.
        /// </summary>
        private long revPrefix = 0;
        /// <summary>
        /// Search cursor for the "=" lookup in textBarkod_KeyDown. After a hit it points one past
        /// the selected item when moving forward, or one before it when moving backward.
        /// </summary>
        private int stokaIndex = 0;
        private System.ComponentModel.IContainer components = null;


        public ReviziqSerialForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Convert.ToString follows the current culture, so under a comma culture 2.5 first becomes
        /// "2,5" and is then turned into "2.5". The dot form is what the SQL text built in
        /// buttonSave and textSerial_KeyPress receives.
        /// </summary>
        private string doubleToString(double chislo)
        {
            string returnStr = Convert.ToString(chislo);
            returnStr = returnStr.Replace(',', '.');
            return returnStr;
        }

        /// <summary>
        /// Inverse of doubleToString: dots are replaced with the culture's decimal separator before
        /// parsing, so "2.5" parses as 2.5 under a comma culture. A parse failure shows the message
        /// and returns 0, so the caller stores 0 and goes on.
        /// </summary>
        private double stringToDouble(string str)
        {
            try
            {
                double returnDouble;
                char decSym = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                returnDouble = Convert.ToDouble(str.Replace('.', decSym));
                return returnDouble;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
        }

        /// <summary>
        /// Shifts every entry after index one slot left, which overwrites the removed entry, then
        /// shrinks the count. Example: with entries a, b, c and index 1 the buffer becomes a, c
        /// with count 2. A negative index, which buttonRemove produces for rows that are already
        /// saved, leaves the buffer unchanged.
        /// </summary>
        private void deleteRow(int index)
        {
            if (index >= 0)
            {
                for (int i = index; i < reviziiCount - 1; i++)
                {
                    revizii[i] = revizii[i + 1];
                }
                if (reviziiCount != 0)
                    reviziiCount--;
            }
        }

        /// <summary>
        /// The connection string must be set before Open. Each reader is closed before the command
        /// is reused. Every item is built as "reg_number. name", and the other handlers cut the
        /// text at the first ". " to recover the reg number: "12. Bolts" gives "12".
        /// </summary>
        private void ReviziqSerialForm_Load(object sender, EventArgs e)
        {
            try
            {
                con.ConnectionString = GlobalVars.DataBase.conStr;
                com.Connection.Open();
                dateTime.CustomFormat = "dd.MM.yyyy";
                dateTime.Format = DateTimePickerFormat.Custom;
                com.CommandText = "select reg_number, ime from stoki where is_del = '0'";
                OdbcDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboStoki.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                dr.Close();
                com.CommandText = "select reg_number, ime from skaldove where is_del = '0'";
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboSklad.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                dr.Close();
                com.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboMagazin.Items.Add((string)dr["reg_number"] + ". " + (string)dr["ime"]);
                }
                dr.Close();
                com.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0'";
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboSlujitel.Items.Add((string)dr["reg_number"] + ". " + (string)dr["mime"] + " " + (string)dr["fime"]);
                }
                com.Connection.Close();
                // buttonAdd relies on this order: index 0 stores izchis_nemark 1, and anything
                // else stores 2. The grid's reason cell lists the same two texts in the same
                // order, so the selected item matches one of its entries.
                comboPrichina.Items.Add("Изчезнали");
                comboPrichina.Items.Add("Немаркирани");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Clears the old workplaces first so that entries from a previously chosen shop do not
        /// stay listed. Items are built as "reg_number. number", so buttonSave can recover the
        /// workplace reg number with the same ". " split.
        /// </summary>
        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.comboMagazin.SelectedIndex > -1)
                {
                    this.comboRabMqsto.Items.Clear();
                    this.comboRabMqsto.Text = "";
                    com.Connection.Open();
                    com.CommandText = "select rm.reg_number, rm.rab_mqsto_nomer from rabotni_mesta rm, magazini m where rm.magazini_fk = m.pk and m.reg_number = '" + this.comboMagazin.Text.Substring(0, this.comboMagazin.Text.IndexOf(". ")) + "' and rm.is_del = '0'";
                    OdbcDataReader dr = com.ExecuteReader();
                    while (dr.Read())
                    {
                        this.comboRabMqsto.Items.Add((string)dr["reg_number"] + ". " + (long)dr["rab_mqsto_nomer"]);
                    }
                    com.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reloads everything that depends on the product. Units are fetched with the same query in
        /// both branches. When the count query finds exactly one unit, that unit is also
        /// preselected. textIzchisleni is cleared so that a quantity computed for the previous
        /// product does not remain.
        /// </summary>
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comboMerniEd.Items.Clear();
                textIzchisleni.Text = "";
                if (DataManip.SelectInt("select count(*) from stoki s, stoki_merni_ed sm, merni_edinici me where sm.stoki_fk = s.pk and sm.merni_edinici_fk = me.pk and s.reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'") == 1)
                {
                    com.Connection.Open();
                    this.com.CommandText = "select me.iniciali from merni_edinici me, stoki_merni_ed sm, stoki s where sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk and me.is_del = '0' and s.reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'";
                    OdbcDataReader dr = com.ExecuteReader();
                    while (dr.Read())
                    {
                        this.comboMerniEd.Items.Add((string)dr["iniciali"]);
                    }
                    // Setting the index raises comboMerniEd_SelectedIndexChanged, which has an
                    // empty body here.
                    comboMerniEd.SelectedIndex = 0;
                    com.Connection.Close();
                }
                else
                {
                    com.Connection.Open();
                    this.com.CommandText = "select me.iniciali from merni_edinici me, stoki_merni_ed sm, stoki s where sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk and me.is_del = '0' and s.reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'";
                    OdbcDataReader dr = com.ExecuteReader();
                    while (dr.Read())
                    {
                        this.comboMerniEd.Items.Add((string)dr["iniciali"]);
                    }
                    com.Connection.Close();
                }

                comboSerial.Items.Clear();
                comboSerial.Text = "";
                // Distinct non-null serial numbers from non-deleted deliveries of the chosen
                // product, ordered by delivery date and then time. comboSerial is cleared first so
                // the serials of the previous product disappear.
                string[] serien_nm = DataManip.arrString("select distinct dl.serien_nomer serien_nomer from dostavki_list dl, dostavki d, stoki s where dl.dostavki_fk = d.pk and dl.stoki_fk = s.pk and dl.is_del = '0' and d.is_del = '0' and dl.serien_nomer is not null and s.pk = '" + DataManip.ConvertPK.StringToPK(comboStoki.Text) +"' order by d.data, d.\"TIME\"");
                foreach (string str in serien_nm)
                {
                    comboSerial.Items.Add(str);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Empty body, so neither choosing a unit nor the call from comboSklad_SelectedIndexChanged
        /// does anything.
        /// </summary>
        private void comboMerniEd_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboSklad_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comboMerniEd_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Validates the entry, stores it in revizii[reviziiCount] and adds a grid row. The
        /// comparison of counted and computed quantities is done on text after turning commas into
        /// dots, so "2" and "2.0" count as different. A reason is required exactly when the two
        /// texts differ. Example: computed "5", counted "4" with no reason chosen fails the check;
        /// choosing a reason makes it pass.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.comboMerniEd.SelectedIndex > -1 && this.comboSklad.SelectedIndex > -1 &&
                    this.comboSerial.Items.Count > 0 && comboSerial.SelectedIndex > -1 &&
                    ((this.comboPrichina.SelectedIndex > -1 && (this.textIzchisleni.Text.Replace(',', '.') != this.textPrebroeni.Text.Replace(',', '.'))) ||
                     (this.comboPrichina.SelectedIndex == -1 && (this.textIzchisleni.Text.Replace(',', '.') == this.textPrebroeni.Text.Replace(',', '.')))) &&
                     this.textPrebroeni.Text != "" && RegExChecks.isStrNumber(this.textPrebroeni.Text))
                {
                    DataGridViewComboBoxCell cs1 = new DataGridViewComboBoxCell();
                    DataGridViewComboBoxCell cs2 = new DataGridViewComboBoxCell();
                    DataGridViewComboBoxCell cs3 = new DataGridViewComboBoxCell();
                    DataGridViewComboBoxCell cs4 = new DataGridViewComboBoxCell();
                    DataGridViewComboBoxCell cs5 = new DataGridViewComboBoxCell();

                    // The product's primary key comes from the reg number before ". " in
                    // comboStoki's text.
                    revizii[this.reviziiCount].stoki_fk = DataManip.SelectInt64("select pk from stoki where reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'");
                    revizii[this.reviziiCount].izchisleni = this.stringToDouble(this.textIzchisleni.Text);
                    revizii[this.reviziiCount].prebroeni = this.stringToDouble(this.textPrebroeni.Text);
                    // The key of the product-unit link, looked up by the chosen unit's initials
                    // together with the product reg number.
                    revizii[this.reviziiCount].stoki_merni_ed_fk = DataManip.SelectInt64("select sm.pk from stoki_merni_ed sm, merni_edinici me, stoki s where me.iniciali = '" + this.comboMerniEd.Text + "' and s.reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "' and sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk");
                    revizii[this.reviziiCount].serial = this.comboSerial.Text;
                    // Quotes are doubled here because buttonSave places vina into the INSERT text
                    // as it is stored.
                    revizii[this.reviziiCount].vina = this.comboVina.Text.Replace("'", "''");

                    cs5.Items.Add("Коригирани");
                    cs5.Items.Add("Некоригирани");

                    // With no reason selected, which is allowed only when the quantities match,
                    // the index is -1 and the else branch stores 2, the same as for the second
                    // reason.
                    if (this.comboPrichina.SelectedIndex == 0)
                    {
                        revizii[this.reviziiCount].izchis_nemark = 1;
                    }
                    else
                    {
                        revizii[this.reviziiCount].izchis_nemark = 2;
                    }
                    // cs5's value is set here, but the cell is placed in the grid only when the
                    // quantities differ.
                    if (this.checkKorigirai.Checked)
                    {
                        revizii[this.reviziiCount].korigirani = 1;
                        cs5.Value = cs5.Items[0];
                    }
                    else
                    {
                        revizii[this.reviziiCount].korigirani = 0;
                        cs5.Value = cs5.Items[1];
                    }
                    // Grid columns are, in order, product, counted, unit, computed, blame, reason,
                    // correct and serial, at indexes 0 to 7. The nulls are filled with combo cells
                    // below. buttonSave later reads cells 0, 1 and 7 of every row.
                    this.dataGrid.Rows.Add(null, this.revizii[this.reviziiCount].prebroeni, null, this.revizii[this.reviziiCount].izchisleni, null, null, null, this.revizii[this.reviziiCount].serial);
                    for (int i = 0; i < this.comboStoki.Items.Count; i++)
                    {
                        cs1.Items.Add(this.comboStoki.Items[i]);
                    }
                    // Mono inserts a cell set by index: the text cell goes first.
                    this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells.RemoveAt(0);
                    // The cell's item list is copied from comboStoki so the selected "reg. name"
                    // string is one of its items; the value is assigned after the cell is placed
                    // in the row.
                    this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[0] = cs1;
                    cs1.Value = this.comboStoki.Items[this.comboStoki.SelectedIndex];

                    for (int i = 0; i < this.comboMerniEd.Items.Count; i++)
                    {
                        cs2.Items.Add(this.comboMerniEd.Items[i]);
                    }
                    // Same replacement for the unit column at index 2, using the units currently
                    // listed for the product.
                    this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells.RemoveAt(2);
                    this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[2] = cs2;
                    cs2.Value = this.comboMerniEd.Items[this.comboMerniEd.SelectedIndex];


                    // Only rows whose quantities differ get blame, reason and correction cells.
                    // Matching rows leave columns 4 to 6 empty.
                    if (this.textPrebroeni.Text.Replace(',', '.') != this.textIzchisleni.Text.Replace(',', '.'))
                    {
                        // comboVina can be edited as free text. A selected item becomes a combo
                        // cell, while typed text is written as a plain value into the existing
                        // text cell.
                        if (this.comboVina.SelectedIndex > -1)
                        {
                            for (int i = 0; i < this.comboVina.Items.Count; i++)
                            {
                                cs3.Items.Add(this.comboVina.Items[i]);
                            }
                            this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[4] = cs3;
                            cs3.Value = this.comboVina.Items[this.comboVina.SelectedIndex];
                        }
                        else
                        {
                            this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[4].Value = this.comboVina.Text;
                        }

                        cs4.Items.Add("Изчезнали");
                        cs4.Items.Add("Немаркирани");
                        // The reason cell at index 5 lists fixed texts equal to comboPrichina's
                        // items, so the copied value matches one of them.
                        this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells.RemoveAt(5);
                        this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[5] = cs4;
                        cs4.Value = this.comboPrichina.Items[this.comboPrichina.SelectedIndex];

                        this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells.RemoveAt(6);
                        if (this.checkKorigirai.Checked)
                        {
                            this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[6] = cs5;
                            cs5.Value = cs5.Items[0];

                        }
                        else
                        {
                            this.dataGrid.Rows[this.dataGrid.Rows.Count - 1].Cells[6] = cs5;
                            cs5.Value = cs5.Items[1];

                        }
                    }

                    // The entry counts as pending only from here on, after its grid row is
                    // complete.
                    this.reviziiCount++;
                }
                else
                {
                    // Only the first failing condition among these four gets a message. Other
                    // failures, such as no warehouse or no serial, fall through with no message.
                    if (this.comboMerniEd.SelectedIndex == -1)
                    {
                        MessageBox.Show("Не сте въвели мерната единица.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (this.textPrebroeni.Text == "")
                    {
                        MessageBox.Show("Не сте въвели, колко е преброеното количество от тази стока.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!RegExChecks.isStrNumber(this.textPrebroeni.Text))
                    {
                        MessageBox.Show("Стойността, която сте въвели за преброени количества е неправилна. Моля Въведете цяло или дробно число.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (comboPrichina.SelectedIndex == -1)
                    {
                        MessageBox.Show("Моля изберете причината за несъответствието.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs three passes. First, when all four header combos are chosen, it writes the header
        /// on the first save only and then inserts every pending line. Second, once a header
        /// exists, every grid row with a counted value of "0" gets its serial recorded as not
        /// present. Third, every row with a serial and a nonzero count has any such record marked
        /// deleted. The second and third passes run even when the header combos are incomplete.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.comboSklad.SelectedIndex > -1 && this.comboMagazin.SelectedIndex > -1 && this.comboRabMqsto.SelectedIndex > -1 && this.comboSlujitel.SelectedIndex > -1)
                {
                    // Proceeds on the first save even with no pending lines, so a header can be
                    // written on its own. Later saves proceed only when new lines are pending.
                    if (this.nov_star == 1 || this.reviziiCount > 0)
                    {
                        // pkGen supplies a fresh key only when no header exists; otherwise the
                        // stored key is reused.
                        long prefix = this.nov_star == 1 ? DataManip.pkGen("revizii_serial") : this.revPrefix;
                        if (this.nov_star == 1)
                            DataManip.EditRecord("insert into revizii_serial values ('" + prefix + "', '0', '" +
                        DataManip.regGen("revizii_serial") + "', '" +
                        this.dateTime.Text + "', '" +
                        DateTime.Now.ToString("HH:mm:ss") + "', '" +
                        DataManip.SelectInt64("select pk from skaldove where reg_number = '" + this.comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'") + "', '" +
                        DataManip.SelectInt64("select pk from magazini where reg_number = '" + this.comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". ")) + "'") + "', '" +
                        DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + this.comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". ")) + "'") + "', '" +
                        DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + GlobalVars.potrebiteli.UserName + "'") + "', '" +
                        DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + this.comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". ")) + "'") + "', '" +
                        this.textKomentar.Text.Replace("'", "''") + "', '" +
                        "')");
                        // Keeping the key lets lines added after this save attach to the same
                        // header.
                        this.revPrefix = prefix;
                        this.nov_star = 2;

                        for (int i = 0; i < reviziiCount; i++)
                        {
                            // Each line gets its own generated key and reg number, the header key
                            // as its parent, and both quantities in dot-decimal form through
                            // doubleToString.
                            DataManip.EditRecord("insert into revizii_serial_list values ('" + DataManip.pkGen("revizii_serial_list") + "', '0', '" +
                            DataManip.regGen("revizii_serial_list") + "', '" +
                            prefix + "', '" +
                            this.revizii[i].stoki_fk + "', '" +
                            this.doubleToString(this.revizii[i].izchisleni) + "', '" +
                            this.doubleToString(this.revizii[i].prebroeni) + "', null, '" +
                            this.revizii[i].stoki_merni_ed_fk + "', '" +
                            this.revizii[i].vina_fk + "', '" +
                            this.revizii[i].vina + "', '" +
                            this.revizii[i].izchis_nemark + "', '" +
                            this.revizii[i].korigirani + "', '" +
                            "0', '" +
                            this.revizii[i].serial.Replace("'", "''") +"')");
                        }
                        MessageBox.Show("Ревизията е запазена успешно.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Resets the buffer so the next save does not insert these lines again.
                        // The grid rows stay, which buttonRemove's index mapping relies on.
                        reviziiCount = 0;
                    }
                }

                // Visits every grid row, including rows written by earlier saves. Cell 1 holds the
                // double stored by buttonAdd, so a count of 0 gives the text "0", while 0.5 gives
                // "0.5" or "0,5" and is skipped.
                for (int i = 0; i < this.dataGrid.Rows.Count; i++)
                {
                    if (this.nov_star == 2 && this.dataGrid.Rows[i].Cells[1].Value.ToString() == "0")
                    {
                        // Finds the serial_nums key for the product key parsed from cell 0 and the
                        // serial text in cell 7.
                        long serial_num = DataManip.SelectInt64("select sn.pk from serial_nums sn, stoki s where sn.stoki_fk = s.pk and s.pk = '" + DataManip.ConvertPK.StringToPK(this.dataGrid.Rows[i].Cells[0].Value.ToString()) + "' and sn.ser_pravila = '" + this.dataGrid.Rows[i].Cells[7].Value.ToString().Replace("'", "''") + "'"+"and sn.stoki_fk = " + DataManip.ConvertPK.StringToPK(this.dataGrid.Rows[i].Cells[0].Value.ToString()));
                        // Inserts only when no non-deleted record exists for this serial, so
                        // repeated saves over the same grid rows add no duplicates.
                        if (DataManip.SelectInt("select count(pk) from ne_nalichni_prtidi where partida_fk = '" + serial_num + "' and is_del = '0'") == 0)
                            DataManip.EditRecord("INSERT INTO NE_NALICHNI_PRTIDI VALUES ("
                                 + DataManip.pkGen("NE_NALICHNI_PRTIDI") + ", '"
                                 + 0 + "', '"
                                 + DataManip.regGen("NE_NALICHNI_PRTIDI") + "', '"
                                 + serial_num + "');");
                    }
                }
                // Reverses the marking for serials that were found. Rows with an empty serial cell
                // are skipped.
                for (int i = 0; i < this.dataGrid.Rows.Count; i++)
                {
                    if (this.dataGrid.Rows[i].Cells[7].Value.ToString() != "")
                    {
                        if (this.dataGrid.Rows[i].Cells[1].Value.ToString() != "0")
                        {
                            long serial_num = DataManip.SelectInt64("select sn.pk from serial_nums sn, stoki s where sn.stoki_fk = s.pk and s.pk = '" + DataManip.ConvertPK.StringToPK(this.dataGrid.Rows[i].Cells[0].Value.ToString()) + "' and sn.ser_pravila = '" + this.dataGrid.Rows[i].Cells[7].Value.ToString().Replace("'", "''") + "'" + "and sn.stoki_fk = " + DataManip.ConvertPK.StringToPK(this.dataGrid.Rows[i].Cells[0].Value.ToString()));
                            // This count has no is_del filter, so a record that is already deleted
                            // is updated again with no change.
                            if (DataManip.SelectInt("select count(pk) from ne_nalichni_prtidi where partida_fk = '" + serial_num + "'") != 0)
                                DataManip.EditRecord("UPDATE NE_NALICHNI_PRTIDI SET IS_DEL = 1 WHERE (PARTIDA_FK = '" + serial_num + "')");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void buttonAdd_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same layout rule as the form's own resize handler, but it runs when the button itself
        /// changes size.
        /// </summary>
        private void buttonSave_SizeChanged(object sender, EventArgs e)
        {
            this.dataGrid.Size = new System.Drawing.Size(this.Size.Width - 16, this.Size.Height - 259);
            this.buttonSave.Location = new System.Drawing.Point(this.Size.Width - 126, this.Size.Height - 112);
        }

        /// <summary>
        /// Keeps the grid and the save button tied to the form's size. At a form size of 800 by 600
        /// the grid is 784 by 341 and the button sits at 674, 488, which are the designer values.
        /// </summary>
        private void ReviziqSerialForm_SizeChanged(object sender, EventArgs e)
        {
            this.dataGrid.Size = new System.Drawing.Size(this.Size.Width - 16, this.Size.Height - 259);
            this.buttonSave.Location = new System.Drawing.Point(this.Size.Width - 126, this.Size.Height - 112);
        }

        /// <summary>
        /// Mirrors buttonAdd's rule. When counted equals computed, no reason may be chosen, so both
        /// combos are cleared and disabled. Only edits to the counted box run this check; a new
        /// computed value does not.
        /// </summary>
        private void textPrebroeni_TextChanged(object sender, EventArgs e)
        {
            if (this.textIzchisleni.Text.Replace(',', '.') == this.textPrebroeni.Text.Replace(',', '.'))
            {
                this.comboPrichina.Enabled = false;
                this.comboPrichina.SelectedIndex = -1;
                this.comboVina.Enabled = false;
                this.comboVina.SelectedIndex = -1;
            }
            else
            {
                this.comboPrichina.Enabled = true;
                this.comboVina.Enabled = true;
            }
        }

        /// <summary>
        /// Rows already saved stay in the grid while the buffer is reset, so the buffer index is
        /// the row index minus the number of saved rows. Example: with 5 rows of which 2 are
        /// pending, row 4 maps to 4 - 3 = 1. Saved row 1 maps to -2, so deleteRow leaves the buffer
        /// alone and only the grid row goes.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGrid.Rows.Count > 0 && this.dataGrid.CurrentRow.Index > -1)
                {
                    this.deleteRow(this.dataGrid.CurrentRow.Index - (this.dataGrid.Rows.Count - this.reviziiCount));
                    this.dataGrid.Rows.RemoveAt(this.dataGrid.CurrentRow.Index);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// On Enter, the barcode is looked up with its own connection and a parameterised command
        /// instead of the shared ones. The first matching row's reg number selects the product
        /// whose text starts with that number. Selecting it raises comboStoki_SelectedIndexChanged,
        /// which reloads units and serials.
        /// </summary>
        private void textBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13 && this.textBarkod.Text != "")
                {
                    OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                    OdbcCommand com = new OdbcCommand("", con);
                    com.CommandText = "select a.reg_number nomer, b.kolichestvo, me.iniciali from stoki a, barkod b, stoki_merni_ed c, merni_edinici me where b.stoki_merni_ed_fk = c.pk and c.stoki_fk = a.pk and c.merni_edinici_fk = me.pk and b.barkod = ? and a.is_del = '0' and b.is_del ='0'";
                    com.Parameters.AddWithValue("barkod", this.textBarkod.Text);
                    com.Connection.Open();
                    OdbcDataReader dr = com.ExecuteReader();
                    if (dr.Read())
                    {
                        for (int i = 0; i < this.comboStoki.Items.Count; i++)
                        {
                            if ((string)dr["nomer"] == this.comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". ")))
                            {
                                this.comboStoki.SelectedIndex = i;

                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no barcode match, the text goes to FindStoka.byKod. Only an item
                        // whose whole text equals the returned string is selected; otherwise the
                        // selection stays as it is.
                        FindInData.FindStoka fs = new FindInData.FindStoka();
                        string str = fs.byKod(this.textBarkod.Text);
                        for (int i = 0; i < this.comboStoki.Items.Count; i++)
                        {
                            if ((string)this.comboStoki.Items[i] == str)
                            {
                                this.comboStoki.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    com.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Text of the form "=term" searches product names without regard to case. Page Down moves
        /// forward from stokaIndex and Page Up moves backward. Example: items A, B, C where A and C
        /// match and the cursor is 0: Page Down selects A, the next press skips B and selects C,
        /// and a third press finds the cursor at 3 and wraps it to 0.
        /// </summary>
        private void textBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (textBarkod.Text.Length > 1 && textBarkod.Text.Substring(0, 1) == "=")
            {

                if (comboSklad.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboRabMqsto.SelectedIndex >  -1)
                {
                    if (e.KeyCode == Keys.Next)
                    {
                        // After a forward search with no hit the cursor equals the item count, so
                        // it wraps to the start here.
                        if (stokaIndex >= comboStoki.Items.Count)
                        {
                            stokaIndex = 0;
                        }
                        while (stokaIndex < comboStoki.Items.Count)
                        {
                            if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBarkod.Text.Substring(1).ToLower()))
                            {
                                comboStoki.SelectedIndex = stokaIndex;
                                stokaIndex++;
                                break;
                            }
                            stokaIndex++;
                        }
                    }
                    else if (e.KeyCode == Keys.Prior)
                    {
                        // Wraps to the last item both after a backward search ran past the start
                        // and when a forward search left the cursor past the end.
                        if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count)
                        {
                            stokaIndex = comboStoki.Items.Count - 1;
                        }
                        while (stokaIndex >= 0)
                        {
                            if (comboStoki.Items[stokaIndex].ToString().ToLower().Contains(textBarkod.Text.Substring(1).ToLower()))
                            {
                                comboStoki.SelectedIndex = stokaIndex;
                                stokaIndex--;
                                break;
                            }
                            stokaIndex--;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// On Enter, with a unit and a warehouse chosen, asks the gen_nalichnosti procedure for a
        /// quantity. Its arguments are the picker's date text and the keys of the product, the
        /// warehouse and the product-unit link. The result is written into textIzchisleni in
        /// dot-decimal form.
        /// </summary>
        private void textSerial_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13 && this.comboMerniEd.SelectedIndex > -1 && comboSklad.SelectedIndex > -1)
                {
                    this.textIzchisleni.Text = this.doubleToString(DataManip.SelectDouble("execute procedure gen_nalichnosti('" + this.dateTime.Text + "', '" + DataManip.SelectInt64("select pk from stoki where reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'") + "', '" + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + this.comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". ")) + "'") + "', '" + DataManip.SelectInt64("select sm.pk from merni_edinici me, stoki_merni_ed sm, stoki s where sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk and me.iniciali = '" + this.comboMerniEd.Text + "' and s.reg_number = '" + this.comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". ")) + "'") + "')"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// On Enter, narrows the serial list to those containing the typed text. The text is read
        /// before the list and box are cleared, and its quotes are doubled for the LIKE pattern. An
        /// empty text gives '%%', which lists all of the product's serials again.
        /// </summary>
        private void comboSerial_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13 && this.comboStoki.Text != "")
                {
                    string filter = this.comboSerial.Text.Replace("'", "''");
                    this.comboSerial.Items.Clear();
                    this.comboSerial.Text = "";
                    string[] serien_nm = DataManip.arrString("select distinct dl.serien_nomer serien_nomer from dostavki_list dl, dostavki d, stoki s where dl.dostavki_fk = d.pk and dl.stoki_fk = s.pk and dl.is_del = '0' and d.is_del = '0' and s.pk = '" + DataManip.ConvertPK.StringToPK(this.comboStoki.Text) + "' and dl.serien_nomer like '%" + filter + "%' order by d.data, d.\"TIME\"");
                    foreach (string str in serien_nm)
                    {
                        comboSerial.Items.Add(str);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fills the computed quantity for the chosen serial from gen_serial_kol. That call uses
        /// today's date rather than the picker's, and takes the product and warehouse keys from
        /// their combo texts. Setting textIzchisleni does not run textPrebroeni_TextChanged, so the
        /// reason controls are refreshed only on the next edit of the counted box.
        /// </summary>
        private void comboSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboSerial.Items.Count > 0 && comboSerial.SelectedIndex > -1)
                {
                    Convertirane convert = new Convertirane();
                    this.textIzchisleni.Text = convert.doubleToString(DataManip.SelectDouble("execute procedure gen_serial_kol('" + DateTime.Now.ToString("dd.MM.yyyy") + "', '" + DataManip.ConvertPK.StringToPK(comboStoki.Text) + "', '" + DataManip.ConvertPK.StringToPK(this.comboSklad.Text) + "', '" + DataManip.SelectInt64("select sm.pk from stoki_merni_ed sm, merni_edinici me where sm.merni_edinici_fk = me.pk and me.iniciali = '" + comboMerniEd.Text + "' and stoki_fk = '" + DataManip.ConvertPK.StringToPK(this.comboStoki.Text) + "'") + "', '" + this.comboSerial.Text + "');"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It ties com to con, checks the correction box by default and fixes the
        /// grid's eight column order. AllowUserToAddRows is false, so Rows.Count equals the rows
        /// added by buttonAdd, which buttonAdd's Rows.Count - 1 and buttonRemove's mapping depend
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviziqSerialForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboSklad = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboRabMqsto = new System.Windows.Forms.ComboBox();
            this.comboSlujitel = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBarkod = new System.Windows.Forms.TextBox();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textPrebroeni = new System.Windows.Forms.TextBox();
            this.comboMerniEd = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textIzchisleni = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboVina = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.comboPrichina = new System.Windows.Forms.ComboBox();
            this.checkKorigirai = new System.Windows.Forms.CheckBox();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.stoka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prebroeni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Merni_ed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.izchisleni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prichina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.korigiri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.com = new System.Data.Odbc.OdbcCommand();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.comboSerial = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Дата";
            // 
            // dateTime
            // 
            this.dateTime.Location = new System.Drawing.Point(68, 33);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(142, 20);
            this.dateTime.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Коментар";
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(68, 60);
            this.textKomentar.MaxLength = 80;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(142, 20);
            this.textKomentar.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(234, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Склад";
            // 
            // comboSklad
            // 
            this.comboSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklad.FormattingEnabled = true;
            this.comboSklad.Location = new System.Drawing.Point(278, 32);
            this.comboSklad.Name = "comboSklad";
            this.comboSklad.Size = new System.Drawing.Size(140, 21);
            this.comboSklad.TabIndex = 3;
            this.comboSklad.SelectedIndexChanged += new System.EventHandler(this.comboSklad_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(221, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Магазин";
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(278, 58);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(140, 21);
            this.comboMagazin.TabIndex = 4;
            this.comboMagazin.SelectedIndexChanged += new System.EventHandler(this.comboMagazin_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(441, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Раб. място";
            // 
            // comboRabMqsto
            // 
            this.comboRabMqsto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRabMqsto.FormattingEnabled = true;
            this.comboRabMqsto.Location = new System.Drawing.Point(510, 32);
            this.comboRabMqsto.Name = "comboRabMqsto";
            this.comboRabMqsto.Size = new System.Drawing.Size(124, 21);
            this.comboRabMqsto.TabIndex = 5;
            // 
            // comboSlujitel
            // 
            this.comboSlujitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlujitel.FormattingEnabled = true;
            this.comboSlujitel.Location = new System.Drawing.Point(510, 59);
            this.comboSlujitel.Name = "comboSlujitel";
            this.comboSlujitel.Size = new System.Drawing.Size(124, 21);
            this.comboSlujitel.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(448, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 13);
            this.label6.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(448, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Служител";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.textBarkod);
            this.groupBox1.Location = new System.Drawing.Point(647, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(125, 59);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Баркод";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(25, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 11);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // textBarkod
            // 
            this.textBarkod.Location = new System.Drawing.Point(6, 19);
            this.textBarkod.Name = "textBarkod";
            this.textBarkod.Size = new System.Drawing.Size(112, 20);
            this.textBarkod.TabIndex = 7;
            this.textBarkod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBarkod_KeyDown);
            this.textBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBarkod_KeyPress);
            // 
            // comboStoki
            // 
            this.comboStoki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoki.DropDownWidth = 250;
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(38, 98);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(132, 21);
            this.comboStoki.TabIndex = 8;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(35, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Стока";
            // 
            // textPrebroeni
            // 
            this.textPrebroeni.Location = new System.Drawing.Point(176, 117);
            this.textPrebroeni.MaxLength = 15;
            this.textPrebroeni.Name = "textPrebroeni";
            this.textPrebroeni.Size = new System.Drawing.Size(57, 20);
            this.textPrebroeni.TabIndex = 9;
            this.textPrebroeni.TextChanged += new System.EventHandler(this.textPrebroeni_TextChanged);
            // 
            // comboMerniEd
            // 
            this.comboMerniEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMerniEd.FormattingEnabled = true;
            this.comboMerniEd.Location = new System.Drawing.Point(235, 117);
            this.comboMerniEd.Name = "comboMerniEd";
            this.comboMerniEd.Size = new System.Drawing.Size(65, 21);
            this.comboMerniEd.TabIndex = 10;
            this.comboMerniEd.SelectedIndexChanged += new System.EventHandler(this.comboMerniEd_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(173, 101);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Преброени";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(242, 100);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Мерни ед.";
            // 
            // textIzchisleni
            // 
            this.textIzchisleni.Enabled = false;
            this.textIzchisleni.Location = new System.Drawing.Point(301, 117);
            this.textIzchisleni.MaxLength = 15;
            this.textIzchisleni.Name = "textIzchisleni";
            this.textIzchisleni.Size = new System.Drawing.Size(67, 20);
            this.textIzchisleni.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(306, 101);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Изчислени";
            // 
            // comboVina
            // 
            this.comboVina.FormattingEnabled = true;
            this.comboVina.Location = new System.Drawing.Point(370, 116);
            this.comboVina.MaxLength = 50;
            this.comboVina.Name = "comboVina";
            this.comboVina.Size = new System.Drawing.Size(130, 21);
            this.comboVina.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(374, 100);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "По вина на";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(497, 101);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(121, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Причина за разликата";
            // 
            // comboPrichina
            // 
            this.comboPrichina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPrichina.FormattingEnabled = true;
            this.comboPrichina.Location = new System.Drawing.Point(500, 116);
            this.comboPrichina.Name = "comboPrichina";
            this.comboPrichina.Size = new System.Drawing.Size(118, 21);
            this.comboPrichina.TabIndex = 13;
            // 
            // checkKorigirai
            // 
            this.checkKorigirai.AutoSize = true;
            this.checkKorigirai.Checked = true;
            this.checkKorigirai.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkKorigirai.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkKorigirai.Location = new System.Drawing.Point(624, 118);
            this.checkKorigirai.Name = "checkKorigirai";
            this.checkKorigirai.Size = new System.Drawing.Size(89, 17);
            this.checkKorigirai.TabIndex = 14;
            this.checkKorigirai.Text = "Коригирай";
            this.checkKorigirai.UseVisualStyleBackColor = true;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stoka,
            this.prebroeni,
            this.Merni_ed,
            this.izchisleni,
            this.vina,
            this.prichina,
            this.korigiri,
            this.serial});
            this.dataGrid.Location = new System.Drawing.Point(0, 141);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(784, 341);
            this.dataGrid.TabIndex = 30;
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            // 
            // stoka
            // 
            this.stoka.HeaderText = "Стока";
            this.stoka.Name = "stoka";
            this.stoka.Width = 130;
            // 
            // prebroeni
            // 
            this.prebroeni.HeaderText = "Преброени";
            this.prebroeni.Name = "prebroeni";
            this.prebroeni.Width = 70;
            // 
            // Merni_ed
            // 
            this.Merni_ed.HeaderText = "Мерни ед.";
            this.Merni_ed.Name = "Merni_ed";
            this.Merni_ed.Width = 60;
            // 
            // izchisleni
            // 
            this.izchisleni.HeaderText = "Изчислени";
            this.izchisleni.Name = "izchisleni";
            this.izchisleni.Width = 65;
            // 
            // vina
            // 
            this.vina.HeaderText = "Вина";
            this.vina.Name = "vina";
            this.vina.Width = 130;
            // 
            // prichina
            // 
            this.prichina.HeaderText = "Прчина";
            this.prichina.Name = "prichina";
            this.prichina.Width = 120;
            // 
            // korigiri
            // 
            this.korigiri.HeaderText = "Коригирай";
            this.korigiri.Name = "korigiri";
            this.korigiri.Width = 85;
            // 
            // serial
            // 
            this.serial.HeaderText = "Сериен №";
            this.serial.Name = "serial";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 32;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // com
            // 
            this.com.Connection = this.con;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::EvteLin.Properties.Resources.save;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(674, 488);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(105, 37);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = "Запази   ";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.SizeChanged += new System.EventHandler(this.buttonSave_SizeChanged);
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.Location = new System.Drawing.Point(752, 113);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(27, 27);
            this.buttonRemove.TabIndex = 16;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonAdd.Location = new System.Drawing.Point(719, 113);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(27, 27);
            this.buttonAdd.TabIndex = 15;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.SizeChanged += new System.EventHandler(this.buttonAdd_SizeChanged);
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // comboSerial
            // 
            this.comboSerial.FormattingEnabled = true;
            this.comboSerial.Location = new System.Drawing.Point(38, 119);
            this.comboSerial.Name = "comboSerial";
            this.comboSerial.Size = new System.Drawing.Size(132, 21);
            this.comboSerial.TabIndex = 33;
            this.comboSerial.SelectedIndexChanged += new System.EventHandler(this.comboSerial_SelectedIndexChanged);
            this.comboSerial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboSerial_KeyPress);
            // 
            // ReviziqSerialForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.comboSerial);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.checkKorigirai);
            this.Controls.Add(this.comboPrichina);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboVina);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textIzchisleni);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboMerniEd);
            this.Controls.Add(this.textPrebroeni);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboStoki);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboSlujitel);
            this.Controls.Add(this.comboRabMqsto);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboMagazin);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboSklad);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textKomentar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ReviziqSerialForm";
            this.Text = "Ревизия на склад по серийни номера";
            this.Load += new System.EventHandler(this.ReviziqSerialForm_Load);
            this.SizeChanged += new System.EventHandler(this.ReviziqSerialForm_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One pending audit line. It is a struct, but buttonAdd assigns each field through
        /// revizii[index], which changes the array slot itself rather than a copy. izchis_nemark
        /// holds 1 or 2 for the reason, and korigirani holds 1 or 0 from the correction box.
        /// </summary>
        private struct Reviziq
        {
            public long stoki_fk;
            public double izchisleni;
            public double prebroeni;
            public long stoki_merni_ed_fk;
            public string vina;
            public long vina_fk;
            public short izchis_nemark;
            public short korigirani;
            public string zabelejka;
            public string serial;
        }
    }
}
