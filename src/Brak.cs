/*
 * Records a write-off of goods. On load it fills combo boxes from the database with display
 * strings, and the user builds an in-memory grid of goods lines. Saving writes one brak header and
 * one brak_list row per grid row inside a single ODBC transaction. Keys are never stored in the
 * controls: ToPK recovers them from the selected texts each time. The save step reads grid cells
 * by position, so the order of columns built at load time (good, quantity, unit) must match what
 * it expects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.Odbc;

namespace EvteLin
{
    public class Brak : Form
    {
        DateTimePicker datePickerBrak;
        Label dataOt;
        Label magazin;
        Label slyjitel;
        Button btnDobaviBrak;
        DataGridView brakView;
        Label kolichestva;
        Label stoki;
        Button btnPremahniBrak;
        ComboBox comboStoki;
        ComboBox comboMagazin;
        ComboBox comboSlyjitel;
        TextBox textKolichestvo;
        Label label1;
        ComboBox combоSklad;
        Button buttonSave;
        Label Merna_ED;
        ComboBox comboMerna_ED;

        /// <summary>
        /// Container for designer components; Dispose releases it only when disposing is true,
        /// before the base form cleans up.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the three button handlers, the two combo
        /// handlers and Load. The grid forbids user-added and user-deleted rows, so rows change
        /// only through the Add and Remove buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.datePickerBrak = new System.Windows.Forms.DateTimePicker();
            this.dataOt = new System.Windows.Forms.Label();
            this.magazin = new System.Windows.Forms.Label();
            this.slyjitel = new System.Windows.Forms.Label();
            this.btnDobaviBrak = new System.Windows.Forms.Button();
            this.brakView = new System.Windows.Forms.DataGridView();
            this.kolichestva = new System.Windows.Forms.Label();
            this.stoki = new System.Windows.Forms.Label();
            this.btnPremahniBrak = new System.Windows.Forms.Button();
            this.comboStoki = new System.Windows.Forms.ComboBox();
            this.comboMagazin = new System.Windows.Forms.ComboBox();
            this.comboSlyjitel = new System.Windows.Forms.ComboBox();
            this.textKolichestvo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combоSklad = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.Merna_ED = new System.Windows.Forms.Label();
            this.comboMerna_ED = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.brakView)).BeginInit();
            this.SuspendLayout();
            // 
            // datePickerBrak
            // 
            this.datePickerBrak.Location = new System.Drawing.Point(60, 28);
            this.datePickerBrak.Name = "datePickerBrak";
            this.datePickerBrak.Size = new System.Drawing.Size(136, 20);
            this.datePickerBrak.TabIndex = 2;
            // 
            // dataOt
            // 
            this.dataOt.AutoSize = true;
            this.dataOt.Location = new System.Drawing.Point(16, 31);
            this.dataOt.Name = "dataOt";
            this.dataOt.Size = new System.Drawing.Size(36, 13);
            this.dataOt.TabIndex = 4;
            this.dataOt.Text = "Дата:";
            // 
            // magazin
            // 
            this.magazin.AutoSize = true;
            this.magazin.Location = new System.Drawing.Point(221, 31);
            this.magazin.Name = "magazin";
            this.magazin.Size = new System.Drawing.Size(51, 13);
            this.magazin.TabIndex = 8;
            this.magazin.Text = "Магазин";
            // 
            // slyjitel
            // 
            this.slyjitel.AutoSize = true;
            this.slyjitel.Location = new System.Drawing.Point(221, 69);
            this.slyjitel.Name = "slyjitel";
            this.slyjitel.Size = new System.Drawing.Size(56, 13);
            this.slyjitel.TabIndex = 9;
            this.slyjitel.Text = "Служител";
            // 
            // btnDobaviBrak
            // 
            this.btnDobaviBrak.Location = new System.Drawing.Point(679, 55);
            this.btnDobaviBrak.Name = "btnDobaviBrak";
            this.btnDobaviBrak.Size = new System.Drawing.Size(73, 34);
            this.btnDobaviBrak.TabIndex = 10;
            this.btnDobaviBrak.Text = "Добави";
            this.btnDobaviBrak.UseVisualStyleBackColor = true;
            this.btnDobaviBrak.Click += new System.EventHandler(this.btnBrak_Click);
            // 
            // brakView
            // 
            this.brakView.AllowUserToAddRows = false;
            this.brakView.AllowUserToDeleteRows = false;
            this.brakView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.brakView.Location = new System.Drawing.Point(16, 105);
            this.brakView.Name = "brakView";
            this.brakView.Size = new System.Drawing.Size(736, 340);
            this.brakView.TabIndex = 11;
            // 
            // kolichestva
            // 
            this.kolichestva.AutoSize = true;
            this.kolichestva.Location = new System.Drawing.Point(429, 56);
            this.kolichestva.Name = "kolichestva";
            this.kolichestva.Size = new System.Drawing.Size(66, 13);
            this.kolichestva.TabIndex = 15;
            this.kolichestva.Text = "Количество";
            // 
            // stoki
            // 
            this.stoki.AutoSize = true;
            this.stoki.Location = new System.Drawing.Point(433, 11);
            this.stoki.Name = "stoki";
            this.stoki.Size = new System.Drawing.Size(37, 13);
            this.stoki.TabIndex = 14;
            this.stoki.Text = "Стока";
            // 
            // btnPremahniBrak
            // 
            this.btnPremahniBrak.Location = new System.Drawing.Point(679, 16);
            this.btnPremahniBrak.Name = "btnPremahniBrak";
            this.btnPremahniBrak.Size = new System.Drawing.Size(73, 34);
            this.btnPremahniBrak.TabIndex = 16;
            this.btnPremahniBrak.Text = "Премахни";
            this.btnPremahniBrak.UseVisualStyleBackColor = true;
            this.btnPremahniBrak.Click += new System.EventHandler(this.btnPremahniBrak_Click);
            // 
            // comboStoki
            // 
            this.comboStoki.FormattingEnabled = true;
            this.comboStoki.Location = new System.Drawing.Point(436, 27);
            this.comboStoki.Name = "comboStoki";
            this.comboStoki.Size = new System.Drawing.Size(158, 21);
            this.comboStoki.TabIndex = 12;
            this.comboStoki.SelectedIndexChanged += new System.EventHandler(this.comboStoki_SelectedIndexChanged);
            // 
            // comboMagazin
            // 
            this.comboMagazin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMagazin.FormattingEnabled = true;
            this.comboMagazin.Location = new System.Drawing.Point(290, 28);
            this.comboMagazin.Name = "comboMagazin";
            this.comboMagazin.Size = new System.Drawing.Size(121, 21);
            this.comboMagazin.TabIndex = 6;
            // 
            // comboSlyjitel
            // 
            this.comboSlyjitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSlyjitel.FormattingEnabled = true;
            this.comboSlyjitel.Location = new System.Drawing.Point(290, 66);
            this.comboSlyjitel.Name = "comboSlyjitel";
            this.comboSlyjitel.Size = new System.Drawing.Size(121, 21);
            this.comboSlyjitel.TabIndex = 7;
            // 
            // textKolichestvo
            // 
            this.textKolichestvo.Location = new System.Drawing.Point(432, 74);
            this.textKolichestvo.Name = "textKolichestvo";
            this.textKolichestvo.Size = new System.Drawing.Size(63, 20);
            this.textKolichestvo.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Склад";
            // 
            // combоSklad
            // 
            this.combоSklad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combоSklad.FormattingEnabled = true;
            this.combоSklad.Location = new System.Drawing.Point(57, 69);
            this.combоSklad.Name = "combоSklad";
            this.combоSklad.Size = new System.Drawing.Size(147, 21);
            this.combоSklad.TabIndex = 19;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(600, 16);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(73, 34);
            this.buttonSave.TabIndex = 20;
            this.buttonSave.Text = "Запиши";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // Merna_ED
            // 
            this.Merna_ED.AutoSize = true;
            this.Merna_ED.Location = new System.Drawing.Point(501, 56);
            this.Merna_ED.Name = "Merna_ED";
            this.Merna_ED.Size = new System.Drawing.Size(59, 13);
            this.Merna_ED.TabIndex = 21;
            this.Merna_ED.Text = "Мерна_Ед";
            // 
            // comboMerna_ED
            // 
            this.comboMerna_ED.FormattingEnabled = true;
            this.comboMerna_ED.Location = new System.Drawing.Point(504, 73);
            this.comboMerna_ED.Name = "comboMerna_ED";
            this.comboMerna_ED.Size = new System.Drawing.Size(90, 21);
            this.comboMerna_ED.TabIndex = 22;
            this.comboMerna_ED.SelectedIndexChanged += new System.EventHandler(this.comboMerna_ED_SelectedIndexChanged);
            // 
            // Brak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 457);
            this.Controls.Add(this.comboMerna_ED);
            this.Controls.Add(this.Merna_ED);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.combоSklad);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textKolichestvo);
            this.Controls.Add(this.btnPremahniBrak);
            this.Controls.Add(this.kolichestva);
            this.Controls.Add(this.stoki);
            this.Controls.Add(this.comboStoki);
            this.Controls.Add(this.brakView);
            this.Controls.Add(this.btnDobaviBrak);
            this.Controls.Add(this.slyjitel);
            this.Controls.Add(this.magazin);
            this.Controls.Add(this.comboSlyjitel);
            this.Controls.Add(this.comboMagazin);
            this.Controls.Add(this.dataOt);
            this.Controls.Add(this.datePickerBrak);
            this.Name = "Brak";
            this.Text = "Бракуване на стока";
            this.Load += new System.EventHandler(this.Brak_Load);
            ((System.ComponentModel.ISupportInitialize)(this.brakView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Grid columns are not created here; they are added in Brak_Load.
        /// </summary>
        public Brak()
        {
            InitializeComponent();
        }
//
// при зареждане на формата
//
        private void Brak_Load(object sender, EventArgs e)
        {
            try
            {
//    Мерна единица
                        foreach (string item in DataManip.arrString("select me.reg_number ||' .'||me.ime merna_ed from merni_edinici me where me.is_del=0")){comboMerna_ED.Items.Add(item);}

                        // Each combo holds the query's concatenated text as is; ToPK later turns
                        // the selected text back into a key.
                        foreach (string item in DataManip.arrString(@"select s.reg_number||'. '||s.mime||' '||s.fime slujitel from slujiteli s where s.is_del = 0")){comboSlyjitel.Items.Add(item);}

                        foreach (string item in DataManip.arrString(@"select sk.reg_number||'. '||sk.ime sklad from skaldove sk where sk.is_del = 0")){combоSklad.Items.Add(item);}


                        foreach (string item in DataManip.arrString(@"select m.reg_number||'. '||m.ime magazin from magazini m where m.is_del = 0")){comboMagazin.Items.Add(item);}

//                Стоки
                        foreach (string item in DataManip.arrString(@"select s.reg_number||'. '||s.ime stoka from stoki s where s.is_del = 0")){comboStoki.Items.Add(item);}

// Columns are created in code. Their positions 0, 1 and 2 are what buttonSave_Click reads as good,
// quantity and unit initials.
DataGridViewTextBoxColumn stokaColumn = new DataGridViewTextBoxColumn();
DataGridViewTextBoxColumn kolichestvoColumn = new DataGridViewTextBoxColumn();
DataGridViewTextBoxColumn merna_edColumn = new DataGridViewTextBoxColumn();
stokaColumn.HeaderText = "Стока";
stokaColumn.Name = "Стока";

kolichestvoColumn.HeaderText = "Kоличество";
kolichestvoColumn.Name = "Количество";

merna_edColumn.HeaderText = "Мерна Единица";
merna_edColumn.Name = "Мерна Единица";

brakView.Columns.AddRange(new DataGridViewColumn[] { stokaColumn, kolichestvoColumn, merna_edColumn} );
            }   
            catch (Exception ex)
            {
                // If one query fails, combos filled before it keep their items and the later
                // steps, including column creation, are skipped.
                MessageBox.Show(ex.Message, "Орбит ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
//
//При добавяне
//
        private void btnBrak_Click(object sender, EventArgs e)
        {
            try
            {
                // The unit combo is not part of this check, so a row can be added with empty unit
                // text.
                if (comboSlyjitel.SelectedIndex > -1
                    && comboStoki.SelectedIndex > -1
                    && textKolichestvo.Text != ""
                    && combоSklad.SelectedIndex > -1
                    && comboMagazin.SelectedIndex > -1
                    )
                {
                    // The grid stores display texts, not keys; keys are resolved only at save
                    // time.
                    brakView.Rows.Add(comboStoki.Text, textKolichestvo.Text, comboMerna_ED.Text);
                }
                else
                {
                    // Each missing field gets its own message, so several boxes can appear one
                    // after another. A missing good shows no message.
                    if (comboMagazin.SelectedIndex == -1)
                    {
                        MessageBox.Show("Не сте въвели магазин.", "Орбит системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (combоSklad.SelectedIndex == -1)
                    {
                        MessageBox.Show("Не сте въвели склад.", "Орбит системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (textKolichestvo.Text == "")
                    {
                        MessageBox.Show("Не сте въвели, колко е количество от тази стока.", "Орбит системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (comboSlyjitel.SelectedIndex == -1)
                    {
                        MessageBox.Show("Не сте избрали служител.", "Орбит системи", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орбит ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
//
//При премахване
//
        private void btnPremahniBrak_Click(object sender, EventArgs e)
        {
            try 
            {
                // Removal works only on the current row and changes nothing outside the grid.
                if (brakView.Rows.Count > 0)
                    if (brakView.CurrentRow.Index > -1)
                    {
                        // The grid's rows are written only by buttonSave_Click: a removed row
                        // leaves the database as it is.
                        brakView.Rows.RemoveAt(brakView.CurrentRow.Index);
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орбит ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
//
// При запис на формата 
//
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The same fields as Add are required, although the header uses only date, shop,
                // worker and warehouse. With an empty grid, only the header is written.
                if (combоSklad.SelectedIndex > -1
                    && comboMagazin.SelectedIndex > -1
                    && comboStoki.SelectedIndex > -1
                    && comboSlyjitel.SelectedIndex > -1
                    && textKolichestvo.Text != "")
                {
                    // The new header key is also published through GlobalVars.Revizii.reviziiPK.
                    long revizii_pk = DataManip.pkGen("brak");
                    GlobalVars.Revizii.reviziiPK = revizii_pk;
                    
                    // The header and its lines are written in one transaction: a line that fails
                    // leaves none of them written.
                    OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                    con.Open();
                    OdbcTransaction tr = con.BeginTransaction();
                    try
                    {
                    // Header values in order: key, '0', generated reg number, chosen date as
                    // dd.MM.yyyy, current time as HH:mm:ss, then the shop, worker and warehouse
                    // keys.
                    new OdbcCommand("insert into brak values ('"
                        + revizii_pk + "', '0', '" 
                        + DataManip.regGen("brak") + "', '" 
                        + datePickerBrak.Value.ToString("dd.MM.yyyy") + "', '" 
                        + DateTime.Now.ToString("HH:mm:ss") + "', '" 
                        + ToPK(comboMagazin.Text) + "', '"                        
                        + ToPK(comboSlyjitel.Text)  + "', '" 
                        + ToPK(combоSklad.Text) + "');", con, tr).ExecuteNonQuery();

                    for (int i = 0; i < brakView.Rows.Count; i++)
                    {
                        // Single quotes are doubled so the quantity text can sit inside a quoted
                        // SQL literal.
                        string kolichestvo = brakView.Rows[i].Cells[1].Value.ToString().Replace("'", "''");
                      // Finds the stoki_merni_ed key that links this row's good to the unit whose
                      // initials are in column 2. The unit combo is filled with initials, which is
                      // why this lookup matches on me.iniciali.
                      long mered=
                       
                        Convert.ToInt64(
                        DataManip.SelectInt64("select sme.pk from merni_edinici me, stoki_merni_ed sme where sme.stoki_fk = "+  ToPK(brakView.Rows[i].Cells[0].Value.ToString() ) +" and me.iniciali = '"+Convert.ToString(brakView.Rows[i].Cells[2].Value).Replace("'", "''")+"' and sme.merni_edinici_fk = me.pk "));

                        // Each line gets its own key and reg number, uses the header's warehouse,
                        // and ends with the header key so it links back to the header.
                        new OdbcCommand("insert into brak_list values ('"
                        + DataManip.pkGen("brak_list") + "', '0', '"
                        + DataManip.regGen("brak_list") + "', '"
                        + ToPK(brakView.Rows[i].Cells[0].Value.ToString()) + "', '"
                        + ToPK(combоSklad.Text) + "', '"
                         + kolichestvo + "', '"
                         + mered + "', '0', '"      
                        + revizii_pk + "');", con, tr).ExecuteNonQuery();                   
                    }
                    // Commits only after every line has been inserted.
                    tr.Commit();
                    }
                    catch
                    {
                        // Undoes the header and any lines already written, then rethrows. The
                        // outer catch shows the error, and the success message is skipped.
                        tr.Rollback();
                        throw;
                    }
                    finally
                    {
                        // The connection closes on both success and failure.
                        con.Close();
                    }
                    MessageBox.Show("Ревизията е запазена успешно.", "Орбит ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Орбит ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Converts a combo or cell text to a numeric key through DataManip.ConvertPK.StringToPK. A
        /// conversion failure throws into the caller's catch.
        /// </summary>
        private static long ToPK(string text)
        {
            return Convert.ToInt64(DataManip.ConvertPK.StringToPK(text));
        }

        private void comboMerna_ED_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Choosing a good replaces the unit list with at most one entry (first 1): the initials of
        /// that good's basic unit (osnovna = 1). The entry is not selected automatically, so the
        /// user still has to pick it before adding a row.
        /// </summary>
        private void comboStoki_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comboMerna_ED.Items.Clear();
                foreach (string item in DataManip.arrString(@"select first 1 me.iniciali from stoki s, stoki_merni_ed sme, merni_edinici me where sme.stoki_fk = s.pk and sme.merni_edinici_fk = me.pk and s.pk = " + ToPK(comboStoki.Text)+" and sme.osnovna = 1 ")){comboMerna_ED.Items.Add(item);}
            }
            catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Орбит ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

        }
    }
}
