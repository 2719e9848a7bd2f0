/*
 * Records a stock check against the database. Load fills the goods, warehouse, shop and employee
 * lists. Choosing a good loads its units, and choosing a unit with a warehouse asks the stored
 * procedure gen_nalichnosti for the computed quantity. Add keeps each counted line in the revizii
 * buffer and shows it in the grid. Save writes one header row to revizii and every buffered line
 * to revizii_list under that header. List items have the form "reg_number. name", and most
 * handlers get the key back by cutting the text at the first ". ".
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using static EvteLin.FindInData;

namespace EvteLin
{
    public partial class ReviziqForm : Form
    {
        private string stokaFinal;
        /// <summary>
        /// Buffer of lines added since the last save, with a fixed length of 100. Only the first
        /// reviziiCount entries are valid; entries past that count are left over and are never
        /// read.
        /// </summary>
        private Reviziq[] revizii = new Reviziq[100]; 
        /// <summary>
        /// Count of valid entries at the start of revizii. buttonAdd_Click raises it by one,
        /// deleteRow lowers it by one, and a successful save sets it back to 0.
        /// </summary>
        private int reviziiCount = 0;                
        /// <summary>
        /// Set to 1 while no header row has been written for this form. buttonSave_Click sets it to
        /// 2 after the header insert, and later saves then reuse reviziiPK instead of creating a
        /// new header.
        /// </summary>
        private short nov_star = 1;
        /// <summary>
        /// Key of the header row written by the first save. Later saves attach their lines to this
        /// key.
        /// </summary>
        private long reviziiPK = 0;
        /// <summary>
        /// Position in comboStoki where the next "=" search in textBarkod_KeyDown continues. Page
        /// Down moves it forward and Page Up moves it back. A value outside the list resets it to
        /// the matching end.
        /// </summary>
        private int  stokaIndex = 0;
        private string stokaReg = "";
        private string stokaIme = "";
        private int stokaDyljina = 0;
        /// <summary>
        /// Set to true while comboStoki_TextChanged changes the selection itself, so the
        /// TextChanged event raised again by that change skips the name lookup.
        /// </summary>
        private bool dontcall = false;
        
        /// <summary>
        /// One counted line held in memory until Save writes it as a revizii_list row. The fields
        /// are written in the insert's column order.
        /// </summary>
        struct Reviziq
        {
            /// <summary>
            /// Key of the good, looked up by the reg_number part of the comboStoki text.
            /// </summary>
            public long stoki_fk;
            public double izchisleni;
            public double prebroeni;
            /// <summary>
            /// Key of the stoki_merni_ed row that links the good to the chosen unit, not the key of
            /// the unit itself.
            /// </summary>
            public long stoki_merni_ed_fk;
            public string vina;
            /// <summary>
            /// Save writes 0 as an unquoted SQL null. Any other value is written as a quoted key.
            /// </summary>
            public long vina_fk;
            /// <summary>
            /// Set to 1 when reason index 0 was chosen, and 2 for every other case, including no
            /// reason.
            /// </summary>
            public short izchis_nemark;
            /// <summary>
            /// Set to 1 when "Коригирай" was checked at Add time, otherwise 0.
            /// </summary>
            public short korigirani;
            public string zabelejka;
        }
        
        //Затваря формата и връща информацията какво е била стоката преди това
        private void stoki_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Rebuilds the goods list with only goods flagged materialna, sorted by name. The
            // command runs on the form's designer connection, which is opened only if closed and
            // closed again after reading.
            try
            {
                var con = new OdbcConnection(GlobalVars.DataBase.conStr);
                var com = new OdbcCommand("", this.con);
                comboStoki.Items.Clear();
                com.CommandText = "Select ime, reg_number from stoki where is_del = '0' and materialna = '1' order by ime asc";
                if (com.Connection.State == ConnectionState.Closed) com.Connection.Open();
                var dr = com.ExecuteReader();
                while (dr.Read())
                {
                    // Each item is reg_number, ". " and the name, the format the other handlers
                    // split on.
                    comboStoki.Items.Add(dr["reg_number"] + ". " + dr["ime"]);
                }
                com.Connection.Close();

                // stokiToolStripMenuItem_Click sets this flag to false when it opens the goods
                // window. An item is selected here only if the flag is true when that window
                // closes.
                if (GlobalVars.stoki.zaredi)
                {
                    for (int i = 0; i < comboStoki.Items.Count; i++)
                    {
                        // The match is exact on the whole item text, so the stored value must also
                        // use the "reg_number. name" form.
                        if (comboStoki.Items[i].ToString() == GlobalVars.stoki.stoka)
                        {
                            comboStoki.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Форматира число като текст
        private string doubleToString(double chislo)
        {
            // Convert.ToString follows the current culture, so under a culture with ',' as decimal
            // separator 2.5 becomes "2,5". The replace turns it into "2.5", the form used in SQL
            // literals and in textIzchisleni.
            string rezultat = Convert.ToString(chislo);
            rezultat = rezultat.Replace(',', '.');            
            return rezultat;
        }

        //Форматира текст като число
        private double stringToDouble(string str)
        {
            try
            {
                double rezultat;
                // This reverses doubleToString. A '.' or ',' is turned into the culture's separator
                // before parsing, so "2.5" and "2,5" read as 2.5 under any culture.
                char currentSepartor = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                rezultat = Convert.ToDouble(str.Replace(',', '.').Replace('.', currentSepartor));
                return rezultat;
            }
            catch (Exception ex)
            {
                // On any parse failure the user sees the message and the caller gets 0, so Add
                // stores 0 rather than stopping.
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        //Удвоява апострофите, за да може текстът да се постави в SQL заявка
        private static string sqlText(string value)
        {
            // A null value is returned as null. For example, O'Brien becomes O''Brien, which the
            // SQL reads back as one apostrophe.
            return value == null ? null : value.Replace("'", "''");
        }

        //Изтрива един реда от datagrid-a
        private void deleteRow(int index)
        {
            // The index counts within the buffer, not within the grid. A negative value, which
            // stands for a grid row saved earlier, changes nothing.
            if (index >= 0)
            {
                // Each later entry moves down one place. For example, with count 3 and index 1,
                // revizii[1] takes revizii[2] and the count drops to 2.
                for (int i = index; i < reviziiCount - 1; i++)
                {
                    revizii[i] = revizii[i + 1];
                }
                reviziiCount--;
            }
        }

        //Зарежда всички стоки, складове, магазини и служители от базата
        private void ReviziqForm_Load(object sender, EventArgs e)
        {
            try
            {
                // InitializeComponent already bound com to con, so setting the string here gives
                // every later use of com this database.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                if (com.Connection.State == ConnectionState.Closed) com.Connection.Open();
                // The text shown in this format is what the SQL strings receive as the date, in
                // gen_nalichnosti and in the header insert.
                dateTime.CustomFormat = "dd.MM.yyyy";
                dateTime.Format = DateTimePickerFormat.Custom;

                //Попълване на стоките в comboBox-a
                com.CommandText = "select reg_number, ime from stoki where is_del = '0'";
                var dr = com.ExecuteReader();
                while (dr.Read())
                {
                    // The shared autocomplete source holds bare names, while the list items carry
                    // the reg_number prefix. comboStoki_TextChanged maps a typed name back to its
                    // item.
                    GlobalVars.mainVars.source.Add((string)dr["ime"]);
                    comboStoki.Items.Add(dr["reg_number"] + ". " + dr["ime"]);
                }
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;

                dr.Close();
                com.CommandText = "select reg_number, ime from skaldove where is_del = '0'";
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboSklad.Items.Add(dr["reg_number"] + ". " + dr["ime"]);
                }
                // When there is only one warehouse it is selected at once. This raises
                // comboSklad_SelectedIndexChanged, which computes nothing yet because no unit has
                // been chosen.
                if (comboSklad.Items.Count == 1)
                {
                    comboSklad.SelectedIndex = 0;
                }
                
                dr.Close();
                com.CommandText = "select reg_number, ime from magazini where is_del = '0'";
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboMagazin.Items.Add(dr["reg_number"] + ". " + dr["ime"]);
                }
                // Selecting the only shop raises comboMagazin_SelectedIndexChanged, which fills
                // the work places through DataManip.
                if (comboMagazin.Items.Count == 1)
                {
                    comboMagazin.SelectedIndex = 0;
                }
                
                dr.Close();
                com.CommandText = "select reg_number, mime, fime from slujiteli where is_del = '0'";
                dr = com.ExecuteReader();
                while (dr.Read())
                {
                    comboSlujitel.Items.Add(dr["reg_number"] + ". " + dr["mime"] + " " + dr["fime"]);
                }
                if (comboSlujitel.Items.Count == 1)
                {
                    comboSlujitel.SelectedIndex = 0;
                }
                com.Connection.Close();
                // The order of these two entries matters. buttonAdd_Click maps index 0 to
                // izchis_nemark 1, and the grid's reason cell uses the same order.
                comboPrichina.Items.Add("Изчезнали");
                comboPrichina.Items.Add("Немаркирани");
                comboPrichina.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //При избора на магазин се зареждат всички работни места в него
        private void comboMagazin_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The shop's reg_number is the text before the first ". ", so "12. Centre" gives
                // "12". Work places come back as "reg_number. number", so Save can split them the
                // same way.
                if (comboMagazin.SelectedIndex > -1)
                {
                    comboRabMqsto.Items.Clear();
                    string[] rabotni_mesta = DataManip.arrString("select rm.reg_number || '. ' || rm.rab_mqsto_nomer rab_mqsto from rabotni_mesta rm, magazini m where rm.magazini_fk = m.pk and m.reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "' and rm.is_del = '0'");
                    foreach (var rab_mqsto in rabotni_mesta)
                    {
                        comboRabMqsto.Items.Add(rab_mqsto);
                    }
                    // A single work place is selected at once, as with the lists in Load.
                    if (comboRabMqsto.Items.Count == 1)
                    {
                        comboRabMqsto.SelectedIndex = 0;
                    }
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //При избора на стока се записва коя е избраната стока, както и мерните единици за нея
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The key is derived from the current text by DataManip.ConvertPK.StringToPK. The
                // good's reg_number and name, joined by ". ", are read back and written as the
                // combo text.
                var kod = DataManip.SelectString("Select reg_number||'. '||ime from stoki where pk = '" + sqlText(Convert.ToString(DataManip.ConvertPK.StringToPK(comboStoki.Text))) + "'");
                // Setting Text raises comboStoki_TextChanged.
                comboStoki.Text = kod;

                Text = @"Ревизия на склад - " + comboStoki.Text;
                var stoki_pk = DataManip.ConvertPK.StringToPK(comboStoki.Text).ToString();
                
                if (com.Connection.State == ConnectionState.Closed) com.Connection.Open();
                // Only units linked to this good through stoki_merni_ed and not marked deleted are
                // listed.
                com.CommandText = "select me.iniciali from merni_edinici me, stoki_merni_ed sm, stoki s where sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk and me.is_del = '0' and s.pk = '" + sqlText(stoki_pk) + "'";
                var dr = com.ExecuteReader();
                comboMerniEd.Items.Clear();
                while (dr.Read())
                {
                    comboMerniEd.Items.Add((string)dr["iniciali"]);
                }
                com.Connection.Close();
                // This raises comboMerniEd_SelectedIndexChanged, so the computed quantity is shown
                // for the first unit. If the good has no units, the assignment throws and the
                // catch shows the message.
                comboMerniEd.SelectedIndex = 0;
                // Clears the guard, so the next typed text is looked up again.
                dontcall = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Смята колко трябва да е изчисленото количеството според мерните единици от нагласеното начало
        private void comboMerniEd_SelectedIndexChanged(object sender, EventArgs e)
        {
			try
			{
                // Nothing is computed until both a unit and a warehouse are chosen.
                // comboSklad_SelectedIndexChanged calls this handler with null arguments to
                // recompute after a warehouse change.
                if (comboMerniEd.SelectedIndex > -1 && comboSklad.SelectedIndex > -1)
                {
                    // Three keys are looked up by reg_number or unit initials: the good, the
                    // warehouse, and the good-unit link. They are sent with the date text to
                    // gen_nalichnosti, and its single numeric result is shown with '.' as
                    // separator. If a combo text lacks ". ", the cut throws and the catch shows
                    // it.
                    textIzchisleni.Text = doubleToString(DataManip.SelectDouble("execute procedure gen_nalichnosti('"
                        + sqlText(dateTime.Text) + "', '"
                        + DataManip.SelectInt64("select pk from stoki where reg_number = '" + sqlText(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "'") + "', '"
                        + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + sqlText(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '"
                        + DataManip.SelectInt64("select sm.pk from merni_edinici me, stoki_merni_ed sm, stoki s where sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk and me.iniciali = '" + sqlText(comboMerniEd.Text) + "' and s.reg_number = '" + sqlText(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "'") + "')"));
                }
			}
            catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        //При избора на склад пресмята нагласянията, тъй като те се влияят от избора на склад
        private void comboSklad_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The target handler does not read its sender or event arguments, so passing nulls
                // is enough.
                comboMerniEd_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Добавя един нов ред, който подлежи на комитване и го показва в datagrid-а
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A reason is required exactly when the two quantities differ as text after ','
                // becomes '.'. For example, computed "12.5" and counted "12,5" count as equal, so
                // the reason must stay empty, which textPrebroeni_TextChanged already ensures.
                if (comboMerniEd.SelectedIndex > -1 && comboSklad.SelectedIndex > -1 &&                                                    //Проверява дали е избрана мерна единица и склад
                    ((comboPrichina.SelectedIndex > -1 && textIzchisleni.Text.Replace(',', '.') != textPrebroeni.Text.Replace(',', '.')) || 
                    (comboPrichina.SelectedIndex == -1 && textIzchisleni.Text.Replace(',', '.') == textPrebroeni.Text.Replace(',', '.'))) &&    //Причина се избира само когато има разлика в количествата
                    textPrebroeni.Text != "" && RegExChecks.isStrNumber(textPrebroeni.Text))                                                  //Проверява дали има въведени данни и те са верни
                {
                    // Combo cells for the good, unit, fault, reason and correction columns, which
                    // replace the text cells at indexes 0, 2, 4, 5 and 6.
                    var c0 = new DataGridViewComboBoxCell();
                    var c2 = new DataGridViewComboBoxCell();
                    var c4 = new DataGridViewComboBoxCell();
                    var c5 = new DataGridViewComboBoxCell();
                    var c6 = new DataGridViewComboBoxCell();
                    
                    // The line is written into slot reviziiCount. The count is raised only at the
                    // end, so an exception partway leaves the slot to be overwritten by the next
                    // Add.
                    revizii[reviziiCount].stoki_fk = DataManip.SelectInt64("select pk from stoki where reg_number = '" + sqlText(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "'");
                    // The computed quantity is parsed back from the text that doubleToString
                    // produced.
                    revizii[reviziiCount].izchisleni = stringToDouble(textIzchisleni.Text);
                    revizii[reviziiCount].prebroeni = stringToDouble(textPrebroeni.Text);
                    revizii[reviziiCount].stoki_merni_ed_fk = DataManip.SelectInt64("select sm.pk from stoki_merni_ed sm, merni_edinici me, stoki s where me.iniciali = '" + sqlText(comboMerniEd.Text) + "' and s.reg_number = '" + sqlText(comboStoki.Text.Substring(0, comboStoki.Text.IndexOf(". "))) + "' and sm.merni_edinici_fk = me.pk and sm.stoki_fk = s.pk");
                    revizii[reviziiCount].vina = comboVina.Text;
                    c6.Items.Add("Коригирани");
                    c6.Items.Add("Некоригирани");
                    // Reason index 0 stores 1. Index 1, or -1 when the quantities agree, stores 2.
                    if (comboPrichina.SelectedIndex == 0)
                    {
                        revizii[reviziiCount].izchis_nemark = 1;
                    }
                    else
                    {
                        revizii[reviziiCount].izchis_nemark = 2;
                    }

                    if (checkKorigirai.Checked)
                    {
                        revizii[reviziiCount].korigirani = 1;
                        c6.Value = c6.Items[0];
                    }
                    else
                    {
                        revizii[reviziiCount].korigirani = 0;
                        c6.Value = c6.Items[1];
                    }

                    // The row starts with only the counted and computed values. The good and unit
                    // columns get combo cells right after.
                    dataGrid.Rows.Add("", revizii[reviziiCount].prebroeni, "", revizii[reviziiCount].izchisleni);
                     
                    //Попълва dataGrid-а в настоящата програма
                    for (int i = 0; i < comboStoki.Items.Count; i++)
                    {
                        c0.Items.Add(comboStoki.Items[i]);
                    }
                    // The new cell is placed in the grid before its Value is set, so the value is
                    // checked against the item list that was just copied in. Mono inserts a cell
                    // set by index, so the text cell is removed first.
                    dataGrid.Rows[dataGrid.Rows.Count - 1].Cells.RemoveAt(0);
                    dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[0] = c0;
                    c0.Value = comboStoki.Items[comboStoki.SelectedIndex];

                    for (int i = 0; i < comboMerniEd.Items.Count; i++)
                    {
                        c2.Items.Add(comboMerniEd.Items[i]);
                    }
                    // The unit cell is replaced in the same way as the good cell, with a copy of
                    // the current unit list.
                    dataGrid.Rows[dataGrid.Rows.Count - 1].Cells.RemoveAt(2);
                    dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[2] = c2;
                    c2.Value = comboMerniEd.Items[comboMerniEd.SelectedIndex];
                                            
                    // Fault, reason and correction cells are filled only when the two quantities
                    // differ as text after ',' becomes '.'; otherwise they stay blank.
                    if (textPrebroeni.Text.Replace(',', '.') != textIzchisleni.Text.Replace(',', '.'))
                    {
                        // A fault typed freely, and not taken from the list, goes into the plain
                        // text cell instead of a combo cell.
                        if (comboVina.SelectedIndex > -1)
                        {
                            for (int i = 0; i < comboVina.Items.Count; i++)
                            {
                                c4.Items.Add(comboVina.Items[i]);
                            }
                            dataGrid.Rows[dataGrid.Rows.Count - 1].Cells.RemoveAt(4);
                            dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[4] = c4;
                            c4.Value = comboVina.Items[comboVina.SelectedIndex];
                        }
                        else
                        {
                            dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[4].Value = comboVina.Text;
                        }

                        c5.Items.Add("Изчезнали");
                        c5.Items.Add("Немаркирани");
                        dataGrid.Rows[dataGrid.Rows.Count - 1].Cells.RemoveAt(5);
                        dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[5] = c5;
                        // The outer condition ensures a reason is selected whenever this branch
                        // runs, so the index is not -1.
                        c5.Value = comboPrichina.Items[comboPrichina.SelectedIndex];

                        // c6 already holds the value set above. Both branches place the same cell
                        // and repeat that value.
                        dataGrid.Rows[dataGrid.Rows.Count - 1].Cells.RemoveAt(6);
                        if (checkKorigirai.Checked)
                        {
                            dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[6] = c6;
                            c6.Value = c6.Items[0];
                        }
                        else
                        {
                            dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[6] = c6;
                            c6.Value = c6.Items[1];
                        }
                    }
                    // The buffer now holds this line, and the next Add uses the following slot.
                    reviziiCount++;
                }
                else if (comboMerniEd.SelectedIndex == -1)
                {
                    // Only the first failing check in this chain shows a message. Cases not
                    // listed, such as no warehouse chosen, end without one.
                    MessageBox.Show("Не сте въвели мерната единица.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (textPrebroeni.Text == "")
                {
                    MessageBox.Show("Не сте въвели, колко е преброеното количество от тази стока.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (!RegExChecks.isStrNumber(textPrebroeni.Text))
                {
                    MessageBox.Show("Стойността, която сте въвели за преброени количества е неправилна. Моля Въведете цяло или дробно число.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (comboPrichina.SelectedIndex == -1)
                {
                    // Reached when the quantities differ and no reason was chosen.
                    MessageBox.Show("Моля изберете причината за несъответствието.", "Garrimex софт", MessageBoxButtons.OK, MessageBoxIcon.Information);                    
                }
			}
            catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        //Записва ревизиите в базата данни        
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a warehouse, shop, work place and employee, the click does nothing.
                if (comboSklad.SelectedIndex > -1 && comboMagazin.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1)
                {
                    // The header is written once per form instance; rows added after a save
                    // are written to the same check on the next click on Save.
                    if (nov_star == 1 || reviziiCount > 0)
                    {
                        // The first save takes a new key from pkGen, and later saves reuse the
                        // stored header key.
                        long REVIZII_PK = nov_star == 1 ? DataManip.pkGen("revizii") : reviziiPK;
                        // The header key is put in the shared global state, where other forms can
                        // read it.
                        GlobalVars.Revizii.reviziiPK = REVIZII_PK;
                        // Values follow the revizii column order: key, '0', a generated reg
                        // number, date text, current time, warehouse, shop, work place, the
                        // logged-in user's key, employee, comment, and an empty last value. "USER"
                        // is quoted as an identifier because USER is an SQL keyword.
                        if (nov_star == 1)
                        DataManip.EditRecord("insert into revizii values ('"      //Записва главната ревизия в базата данни
                            + REVIZII_PK + "', '"
                            + "0" + "', '"
                            + DataManip.regGen("revizii") + "', '"
                            + sqlText(dateTime.Text) + "', '"
                            + DateTime.Now.ToString("HH:mm:ss") + "', '"
                            + DataManip.SelectInt64("select pk from skaldove where reg_number = '" + sqlText(comboSklad.Text.Substring(0, comboSklad.Text.IndexOf(". "))) + "'") + "', '"
                            + DataManip.SelectInt64("select pk from magazini where reg_number = '" + sqlText(comboMagazin.Text.Substring(0, comboMagazin.Text.IndexOf(". "))) + "'") + "', '"
                            + DataManip.SelectInt64("select pk from rabotni_mesta where reg_number = '" + sqlText(comboRabMqsto.Text.Substring(0, comboRabMqsto.Text.IndexOf(". "))) + "'") + "', '"
                            + DataManip.SelectInt64("select pk from potrebiteli where \"USER\" = '" + sqlText(GlobalVars.potrebiteli.UserName) + "'") + "', '"
                            + DataManip.SelectInt64("select pk from slujiteli where reg_number = '" + sqlText(comboSlujitel.Text.Substring(0, comboSlujitel.Text.IndexOf(". "))) + "'") + "', '"
                            + sqlText(textKomentar.Text) + "', '"
                            + "')");
                        reviziiPK = REVIZII_PK;
                        // From here on the form appends to this header and never inserts another.
                        nov_star = 2;
                        string vina;
                        for (int i = 0; i < reviziiCount; i++)
                        {
                            if (revizii[i].vina_fk == 0)
                                vina = "null";
                            else vina = "'" + revizii[i].vina_fk + "'";
                            // Every line gets its own key and reg number. Quantities go through
                            // doubleToString so the SQL receives '.' decimals. The literal null
                            // fills the column after the counted quantity.
                            DataManip.EditRecord("insert into revizii_list values ('"    //Записва всички нейни съставки в базата данни
                                                 + DataManip.pkGen("revizii_list") + "', '"
                                                 + "0" + "', '"
                                                 + DataManip.regGen("revizii_list") + "', '"
                                                 + REVIZII_PK + "', '"
                                                 + revizii[i].stoki_fk + "', '"
                                                 + doubleToString(revizii[i].izchisleni) + "', '"
                                                 + doubleToString(revizii[i].prebroeni) + "', "
                                                 + "null" + ", '"
                                                 + revizii[i].stoki_merni_ed_fk + "', "
                                                 + vina + ", '"
                                                 + sqlText(revizii[i].vina) + "', '"
                                                 + revizii[i].izchis_nemark + "', '"
                                                 + revizii[i].korigirani + "', '"
                                                 + "0" + "')");
                        }
                        MessageBox.Show("Ревизията е запазена успешно.", "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The buffer is emptied but the grid rows stay, which is why
                        // buttonRemove_Click subtracts the saved rows from the grid index.
                        reviziiCount = 0;
                    }
                }
            }
	        catch (Exception ex)
	        {
		        MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {            
        }

        private void buttonAdd_SizeChanged(object sender, EventArgs e)
        {
        }

        //При оразмеряване на кнопката запази се оразмерява и нейната позиция
        private void buttonSave_SizeChanged(object sender, EventArgs e)
        {            
            // Uses the same layout formula as ReviziqForm_SizeChanged.
            dataGrid.Size = new Size(this.Size.Width - 16, this.Size.Height - 259);
            buttonSave.Location = new Point(this.Size.Width - 126, this.Size.Height - 112);
        }

        //При оразмеряване на формата, същото правят и gridview-а и бутона запази
        private void ReviziqForm_SizeChanged(object sender, EventArgs e)
        {
            // The grid and the Save button follow the outer form size. For example, an 800x600
            // form gives a 784x341 grid and puts Save at (674, 488).
            dataGrid.Size = new Size(this.Size.Width - 16, this.Size.Height - 259);
            buttonSave.Location = new Point(this.Size.Width - 126, this.Size.Height - 112);
        }

        //Запълва полето Причина за разликата автоматично според това дали преброеното количество е равно на изчислителното
        private void textPrebroeni_TextChanged(object sender, EventArgs e)
        {
            // The two texts are compared after ',' becomes '.', the same test as in
            // buttonAdd_Click. Equal quantities clear and lock the reason and fault, so Add needs
            // no reason.
            if (textIzchisleni.Text.Replace(',', '.') == textPrebroeni.Text.Replace(',', '.'))
            {
                comboPrichina.Enabled = false;
                comboPrichina.SelectedIndex = -1;
                comboVina.Enabled = false;
                comboVina.SelectedIndex = -1;
            }
            else
            {
                comboPrichina.Enabled = true;
                comboVina.Enabled = true;
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // deleteRow runs before the grid row is removed, because both use the index of the
                // current row; rows saved before come first in the grid and are not in the buffer.
                if (dataGrid.Rows.Count > 0 && dataGrid.CurrentRow.Index > -1)
                {
                    // For example, with 5 grid rows and 2 buffered lines, 3 rows were saved
                    // earlier. Current row 4 maps to buffer index 1, and row 1 maps to -2, which
                    // deleteRow ignores.
                    this.deleteRow(dataGrid.CurrentRow.Index - (dataGrid.Rows.Count - reviziiCount));
                    dataGrid.Rows.RemoveAt(dataGrid.CurrentRow.Index);
                }
            }
            catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        //Ако е bar-код търси стоката, която отговаря на бар-кода и я попълва
        private void textBarkod_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter. An empty field is not searched.
                if (e.KeyChar == (char) 13 && textBarkod.Text != "")
                {
                    var con = new OdbcConnection(GlobalVars.DataBase.conStr);
                    var com = new OdbcCommand("", con);
                    // With ODBC the '?' placeholder is bound by position, so the parameter's name
                    // does not matter. This lookup uses its own connection rather than the form's.
                    com.CommandText = "select a.reg_number nomer, b.kolichestvo, me.iniciali from stoki a, barkod b, stoki_merni_ed c, merni_edinici me where b.stoki_merni_ed_fk = c.pk and c.stoki_fk = a.pk and c.merni_edinici_fk = me.pk and b.barkod = ? and a.is_del = '0' and b.is_del ='0'";
                    com.Parameters.AddWithValue("barkod", textBarkod.Text);
                    if (com.Connection.State == ConnectionState.Closed) com.Connection.Open();
                    var dr = com.ExecuteReader();
                    // Only the first matching barcode row is used. Its reg_number is compared with
                    // the part of each item before ". ".
                    if (dr.Read())
                    {
                        for (int i = 0; i < comboStoki.Items.Count; i++)
                        {
                            if ((string)dr["nomer"] == comboStoki.Items[i].ToString().Substring(0, comboStoki.Items[i].ToString().IndexOf(". ")))
                            {
                                comboStoki.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // If no barcode matches, FindStoka.byKod turns the entered text into an
                        // item string, which must equal a whole list item to be selected.
                        var findStoka = new FindStoka();
                        var kod = findStoka.byKod(textBarkod.Text);
                        for (int i = 0; i < comboStoki.Items.Count; i++)
                        {
                            if (comboStoki.Items[i].ToString() == kod)
                            {
                                comboStoki.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    com.Connection.Close();
                }
            }
            catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        //Ако потребителя е въвел стойността = + последвано от буквите, обхожда стоките и открива всички подходящи спрямо тази стойност
        private void textBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            // Text starting with "=" searches the item text, reg_number included, without regard
            // to case. The search runs only after a warehouse, employee and work place are chosen.
            if (textBarkod.Text.Length > 1 && textBarkod.Text.Substring(0,1)== "=" && comboSklad.SelectedIndex > -1 && comboSlujitel.SelectedIndex > -1 && comboRabMqsto.SelectedIndex > -1)
            {
                // Keys.Next is Page Down. For example, with items "1. Apple", "2. Pear", "3. Apple
                // pie" and text "=apple", presses select 0, then 2, then run off the end, and the
                // next press starts again at 0.
                if (e.KeyCode == Keys.Next)
                {
                    if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count) stokaIndex = 0;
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
                    // Keys.Prior is Page Up. After a match the index is left one before it, so the
                    // next press continues toward the start.
                    if (stokaIndex < 0 || stokaIndex >= comboStoki.Items.Count) stokaIndex = comboStoki.Items.Count - 1;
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

        //При кликане върху него се отварят stoki за избор на стоки
        private void stokiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The goods window is not modal. The flag is cleared and its close handler is
                // attached, so the list reloads when it closes.
                var stoki = new StokiForm();
                stoki.Show();
                GlobalVars.stoki.zaredi = false;
                stoki.FormClosed += stoki_FormClosed;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //При кликане въху този бутон се отварят ревизиите за редактиране
        private void ревизииToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the list of checks as a separate non-modal window.
            var revizii = new SpravkaReviziiForm();
            revizii.Show();
        }

        //Избира съответната стока, ако потребителя я е въвел сам
        private void comboStoki_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string text = "";
                if (dontcall == false)
                {
                    // The typed text is treated as a good's name and prefixed with its reg_number.
                    // For example, "Pear" with reg_number 2 becomes "2. Pear", which is then
                    // compared with each item.
                    text = DataManip.SelectString("select reg_number from stoki where ime = '" + sqlText(comboStoki.Text) + "'") + ". " + comboStoki.Text;
                    for (int i = 0; i < comboStoki.Items.Count; i++)
                    {
                        if (text == comboStoki.Items[i].ToString())
                        {
                            // The guard is raised around the selection because the selection
                            // handler rewrites Text, which would raise this handler again.
                            dontcall = true;
                            comboStoki.SelectedIndex = i;
                            dontcall = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textKomentar_KeyDown(object sender, KeyEventArgs e)
        {            
        }

        //Сортира стоките в Списъка по азбучен ред
        private void сортирайСтокиПоАзбученРедToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the list and the shared autocomplete source are rebuilt, so any current
                // selection is lost.
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();

                if (com.Connection.State == ConnectionState.Closed) com.Connection.Open();
                com.CommandText = "select reg_number, ime from stoki where is_del = '0' order by ime asc";
                var dr = com.ExecuteReader();
                while (dr.Read())
                {
                    GlobalVars.mainVars.source.Add((string)dr["ime"]);
                    comboStoki.Items.Add(dr["reg_number"] + ". " + dr["ime"]);
                }
                
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                dr.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }    
        }

        //Сортира стоките в Списъка по код
        private void сортирайСтокиПоКодToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                comboStoki.Items.Clear();
                GlobalVars.mainVars.source.Clear();

                if (com.Connection.State == ConnectionState.Closed) com.Connection.Open();
                // Items become reg_number, ". ", code and name, and autocomplete offers codes.
                // Cutting at ". " still yields the reg_number.
                com.CommandText = "select reg_number, kod, ime from stoki where is_del = '0' order by kod asc";
                var dr = com.ExecuteReader();
                while (dr.Read())
                {
                    GlobalVars.mainVars.source.Add((string)dr["kod"]);
                    comboStoki.Items.Add(dr["reg_number"] + ". " + dr["kod"] + " " + dr["ime"]);
                }
               
                comboStoki.AutoCompleteCustomSource = GlobalVars.mainVars.source;
                dr.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }  
        }

        //При кликане върху бутона се пуска протоколът, който е следващият прозорец
        private void ProtokolReviziqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Text after the first space is kept, so "7. North" becomes "North".
                GlobalVars.Revizii.sklad = this.comboSklad.Text.Substring(comboSklad.Text.IndexOf(" ") + 1);
                GlobalVars.Revizii.slujitel = this.comboSlujitel.Text.Substring(comboSlujitel.Text.IndexOf(" ") + 1);
                // The date is taken from Value in the same dd.MM.yyyy form the picker shows. These
                // globals are set before the protocol window is created.
                GlobalVars.Revizii.data = this.dateTime.Value.ToString("dd.MM.yyyy");
                var protokolReviziqForm = new ReviziqProtInfForm();
                protokolReviziqForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
    }
}
