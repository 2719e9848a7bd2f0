/*
 * Edits the merni_edinici table through a read-only grid and a small input panel, holding every
 * change in memory until the save button writes it. The Load handler fills a DataSet from
 * merni_edinici joined to yes_no, showing only rows whose is_del is '0'. Add either appends a new
 * row to the grid and to Inserted or, after Load has put the form in edit mode, records an Updated
 * entry and refills the grid from the database. Remove drops a queued insert or records the row's
 * pk in deleted; save then runs the updates, soft deletes and inserts in that order and reloads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;

namespace EvteLin
{
    public partial class StokiMerniEdForm : Form
    {
        public StokiMerniEdForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Releases the component container along with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region GUI Code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Data.Odbc.OdbcConnection con;
        private System.Data.Odbc.OdbcCommand odbcSelectCommand1;
        private System.Data.Odbc.OdbcCommand odbcInsertCommand1;
        private System.Data.Odbc.OdbcCommand odbcUpdateCommand1;
        private System.Data.Odbc.OdbcCommand odbcDeleteCommand1;
        /// <summary>
        /// Its SelectCommand gets its connection and text in the Load handler; changes are written
        /// through DataManip.EditRecord rather than through this adapter's Update.
        /// </summary>
        private System.Data.Odbc.OdbcDataAdapter odbcDataAdapter;

        /// <summary>
        /// The grid is read-only and forbids user adding and deleting, so rows change only through
        /// the buttons; the MaxLength values 25, 15 and 80 cap the name, the initials and the
        /// comment.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StokiMerniEdForm));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.con = new System.Data.Odbc.OdbcConnection();
            this.odbcSelectCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcInsertCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcUpdateCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDeleteCommand1 = new System.Data.Odbc.OdbcCommand();
            this.odbcDataAdapter = new System.Data.Odbc.OdbcDataAdapter();
            this.buttonADD = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.textIme = new System.Windows.Forms.TextBox();
            this.checkMaterialna = new System.Windows.Forms.CheckBox();
            this.textIniciali = new System.Windows.Forms.TextBox();
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(354, 164);
            this.dataGridView.TabIndex = 1;
            // 
            // odbcDataAdapter
            // 
            this.odbcDataAdapter.DeleteCommand = this.odbcDeleteCommand1;
            this.odbcDataAdapter.InsertCommand = this.odbcInsertCommand1;
            this.odbcDataAdapter.SelectCommand = this.odbcSelectCommand1;
            this.odbcDataAdapter.UpdateCommand = this.odbcUpdateCommand1;
            // 
            // buttonADD
            // 
            this.buttonADD.Image = global::EvteLin.Properties.Resources.add_small;
            this.buttonADD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonADD.Location = new System.Drawing.Point(12, 189);
            this.buttonADD.Name = "buttonADD";
            this.buttonADD.Size = new System.Drawing.Size(88, 35);
            this.buttonADD.TabIndex = 2;
            this.buttonADD.Text = "Добави";
            this.buttonADD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonADD.UseVisualStyleBackColor = true;
            this.buttonADD.Click += new System.EventHandler(this.buttonADD_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::EvteLin.Properties.Resources.remove_small;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.Location = new System.Drawing.Point(274, 189);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(92, 35);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "Премахни";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // textIme
            // 
            this.textIme.Location = new System.Drawing.Point(12, 278);
            this.textIme.MaxLength = 25;
            this.textIme.Name = "textIme";
            this.textIme.Size = new System.Drawing.Size(196, 20);
            this.textIme.TabIndex = 6;
            // 
            // checkMaterialna
            // 
            this.checkMaterialna.AutoSize = true;
            this.checkMaterialna.Checked = true;
            this.checkMaterialna.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMaterialna.Location = new System.Drawing.Point(12, 238);
            this.checkMaterialna.Name = "checkMaterialna";
            this.checkMaterialna.Size = new System.Drawing.Size(88, 17);
            this.checkMaterialna.TabIndex = 5;
            this.checkMaterialna.Text = "Материална";
            this.checkMaterialna.UseVisualStyleBackColor = true;
            // 
            // textIniciali
            // 
            this.textIniciali.Location = new System.Drawing.Point(266, 278);
            this.textIniciali.MaxLength = 15;
            this.textIniciali.Name = "textIniciali";
            this.textIniciali.Size = new System.Drawing.Size(100, 20);
            this.textIniciali.TabIndex = 7;
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(12, 322);
            this.textKomentar.MaxLength = 80;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(354, 20);
            this.textKomentar.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 262);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Име";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(263, 262);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Инициали";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 306);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Коментар";
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::EvteLin.Properties.Resources.save_small;
            this.buttonLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoad.Location = new System.Drawing.Point(142, 189);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(90, 35);
            this.buttonLoad.TabIndex = 3;
            this.buttonLoad.Text = "Зареди ";
            this.buttonLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // button1
            // 
            this.button1.Image = global::EvteLin.Properties.Resources.save;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(12, 352);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 36);
            this.button1.TabIndex = 10;
            this.button1.Text = "Запази ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::EvteLin.Properties.Resources.button_cancel_small;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(274, 352);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(92, 36);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Затвори ";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // StokiMerniEdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 406);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textKomentar);
            this.Controls.Add(this.textIniciali);
            this.Controls.Add(this.checkMaterialna);
            this.Controls.Add(this.textIme);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonADD);
            this.Controls.Add(this.dataGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StokiMerniEdForm";
            this.Text = "Мерни единици";
            this.Load += new System.EventHandler(this.StokiMerniEdForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds the keys of saved rows marked for removal, up to 100 entries, with deletedCount as
        /// the next free slot; save marks each of them with is_del = '1'.
        /// </summary>
        private long[] deleted = new long[100];
        /// <summary>
        /// One queued new row; materialna is 1 when the checkbox was ticked and 0 when not.
        /// </summary>
        private struct inserted
        {
            public string ime;
            public string iniciali;
            public string zabelejka;
            public short materialna;
        }

        /// <summary>
        /// One queued edit of a saved row, addressed by its pk.
        /// </summary>
        private struct updated
        {
            public long pk;
            public string ime;
            public string iniciali;
            public string zabelejka;
            public short materialna;
        }

        /// <summary>
        /// Inserted keeps its entries in the order the unsaved rows were appended to the grid, and
        /// buttonRemove_Click relies on that order to find the entry a removed row belongs to.
        /// </summary>
        private inserted[] Inserted = new inserted[100];
        private updated[] Updated = new updated[100];
        private int insertedCount = 0;
        private int deletedCount = 0;
        private int updatedCount = 0;
        /// <summary>
        /// 1 means Add queues a new row; 2, set by buttonLoad_Click, means Add queues an update for
        /// merniPK and then sets this back to 1.
        /// </summary>
        private short nov_star = 1;
        /// <summary>
        /// Its first table, filled by the adapter, backs the grid; buttonRemove_Click removes rows
        /// from it directly.
        /// </summary>
        private DataSet DS = new DataSet();
        private System.Windows.Forms.Button buttonADD;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.TextBox textIme;
        private System.Windows.Forms.CheckBox checkMaterialna;
        private System.Windows.Forms.TextBox textIniciali;
        private System.Windows.Forms.TextBox textKomentar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Key of the row last loaded for editing, looked up from its registration number.
        /// </summary>
        private long merniPK;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null, which string concatenation turns into an empty
        /// string.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Процедура зареждане на формата
        /// </summary>
        private void StokiMerniEdForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The add and save handlers call Fill again later, and those calls reuse this same
                // connection and select command.
                con.ConnectionString = GlobalVars.DataBase.conStr;
                odbcDataAdapter.SelectCommand.Connection = con;

                // The grid code below addresses columns by index, so the select list order
                // reg_number, ime, iniciali, zabelejka, text_bg must stay as it is.
                odbcDataAdapter.SelectCommand.CommandText = "Select m.reg_number, m.ime, m.iniciali, m.zabelejka, yn.text_bg " +
                                                           "from merni_edinici m, yes_no yn " +
                                                           "where m.materialna = yn.pk and m.is_del = '0'";
                // Clearing first keeps a repeated Fill from adding rows on top of the ones already
                // there.
                DS.Clear();
                odbcDataAdapter.Fill(DS);
                dataGridView.DataSource = DS.Tables[0].DefaultView;
                dataGridView.Columns[0].HeaderText = "Номер";
                dataGridView.Columns[0].Width = 35;
                dataGridView.Columns[1].HeaderText = "Име";
                dataGridView.Columns[2].HeaderText = "Иниц.";
                dataGridView.Columns[2].Width = 35;
                dataGridView.Columns[3].HeaderText = "Забележка";
                dataGridView.Columns[4].HeaderText = "Матер.";
                dataGridView.Columns[4].Width = 45;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Процедура добавяне на нов елемент
        /// </summary>
        private void buttonADD_Click(object sender, EventArgs e)
        {
            try
            {
                // Name and initials are both required; the comment may be empty.
                if (textIme.Text != "" && textIniciali.Text != "" )
                {
                    short mat;
                    string mater;
                    // The database gets 1 or 0, while the grid shows Да or Не, the text that
                    // buttonLoad_Click reads back to set the checkbox.
                    if (checkMaterialna.Checked)
                    {
                        mat = 1;
                        mater = "Да";
                    }
                    else
                    {
                        mat = 0;
                        mater = "Не";
                    }

                    if (nov_star == 1)
                    {
                        Inserted[insertedCount].ime = textIme.Text;
                        Inserted[insertedCount].iniciali = textIniciali.Text;
                        Inserted[insertedCount].zabelejka = textKomentar.Text;
                        Inserted[insertedCount].materialna = mat;

                        // The first cell is left empty because a row has no registration number
                        // until save; buttonRemove_Click uses that empty cell to tell unsaved rows
                        // apart.
                        DS.Tables[0].Rows.Add(new object[] { "",
                                                             textIme.Text,
                                                             textIniciali.Text,
                                                             textKomentar.Text,
                                                             mater });
                        insertedCount++;
                    }
                    else
                    {
                        Updated[updatedCount].pk = merniPK;
                        Updated[updatedCount].ime = textIme.Text;
                        Updated[updatedCount].iniciali = textIniciali.Text;
                        Updated[updatedCount].zabelejka = textKomentar.Text;
                        Updated[updatedCount].materialna = mat;

                        // The grid is reloaded from the database instead of being edited in place,
                        // so it keeps showing the stored values until save applies the queued
                        // update.
                        DS.Clear();
                        odbcDataAdapter.Fill(DS);
                        updatedCount++;
                        nov_star = 1;
                    }
                    // The inputs are cleared after either branch so the next entry starts blank.
                    textIme.Text = "";
                    textIniciali.Text = "";
                    textKomentar.Text = "";
                }
                else if (textIme.Text == "")
                {
                    MessageBox.Show("Не сте въвели името на мерната единица.", "Примерна система",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (textIniciali.Text == "")
                {
                    MessageBox.Show("Не сте въвели инициалите на мерната единица.", "Примерна система",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Процедура за изтриване на елемент
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                 // CurrentRow is read only after checking that the grid has rows.
                 if (dataGridView.Rows.Count > 0 && dataGridView.CurrentRow.Index > -1)
                 {
                     string regNumber = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[0].Value.ToString();
                     if (regNumber == "")
                     {
                         // An unsaved row has no registration number, so its queued insert is dropped.
                         int after = 0;
                         // Unsaved rows sit at the end in Inserted order, so the number of unsaved
                         // rows below the current one gives its position from the end: with
                         // insertedCount 3 and two unsaved rows below, after is 2 and the index is
                         // 3 - 1 - 2 = 0.
                         for (int r = dataGridView.CurrentRow.Index + 1; r < dataGridView.Rows.Count; r++)
                         {
                             if (dataGridView.Rows[r].Cells[0].Value.ToString() == "")
                                 after++;
                         }
                         // Entries after that index move one place left, overwriting the removed
                         // one; with index 0, entries 1 and 2 move to 0 and 1 before the count
                         // drops to 2.
                         for (int j = insertedCount - 1 - after; j < insertedCount - 1; j++)
                         {
                             Inserted[j] = Inserted[j + 1];
                         }
                         insertedCount--;
                     }
                     else
                     {
                         // A saved row is looked up by its registration number and only its pk is
                         // queued; the table row stays as it is until save.
                         deleted[deletedCount] = DataManip.SelectInt64("select pk from merni_edinici " +
                                                               "where reg_number = '" + Esc(regNumber) + "'");
                         deletedCount++;
                     }
                     // The row leaves the grid at once, whether or not it was saved.
                     DS.Tables[0].Rows.RemoveAt(dataGridView.CurrentRow.Index);
                 }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Процедура за зареждане на елемент за корекция
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count > 0 && dataGridView.CurrentRow.Index > -1)
                {
                    // Edit mode lasts until the next Add, which turns the loaded values into a
                    // queued update.
                    nov_star = 2;
                    // The key, name, initials, comment and the materialna checkbox are loaded.
                    merniPK = DataManip.SelectInt64("select pk from merni_edinici " +
                                                 "where reg_number = '" + Esc(dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[0].Value.ToString()) + "'");
                    // Cells 1 to 4 follow the select list order set in the Load handler.
                    textIme.Text = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[1].Value.ToString();
                    textIniciali.Text = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[2].Value.ToString();
                    textKomentar.Text = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[3].Value.ToString();
                    checkMaterialna.Checked = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells[4].Value.ToString() == "Да";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Процедура за затваряне на формата 
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closes the form without writing any queued changes.
            this.Close();
        }

        /// <summary>
        /// Процедура за записване на промените. 
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is written unless the user answers Yes.
                DialogResult yesno = MessageBox.Show("Сигурни ли сте, че искате да запаметите промените?", "Примерна система", 
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (yesno == DialogResult.Yes)
                {
                    // Each queued change becomes its own EditRecord call, and numeric fields are
                    // concatenated in as quoted text.
                    for (int i = 0; i < updatedCount; i++)
                    {
                        DataManip.EditRecord("update merni_edinici set ime = '" + Esc(Updated[i].ime) +
                                             "', iniciali = '" + Esc(Updated[i].iniciali) +
                                             "', zabelejka = '" + Esc(Updated[i].zabelejka) + 
                                             "', materialna = '" + Updated[i].materialna +
                                             "' where pk = '" + Updated[i].pk + "'");
                    }

                    // Removal sets is_del to '1' instead of deleting the row, and the Load query's
                    // is_del = '0' filter then hides it.
                    for (int i = 0; i < deletedCount; i++)
                    {
                        DataManip.EditRecord("update merni_edinici set is_del = '1' where pk = '" + deleted[i] + "'");
                    }

                    for (int i = 0; i < insertedCount; i++)
                    {
                        // The values are positional with no column list, so they must follow the
                        // table's column order: a key from pkGen, '0', a number from regGen, then
                        // name, initials, comment and the materialna flag.
                        DataManip.EditRecord("insert into merni_edinici values('" + DataManip.pkGen("merni_edinici") +
                                             "', '0', '" + DataManip.regGen("merni_edinici") +
                                             "', '" + Esc(Inserted[i].ime) +
                                             "', '" + Esc(Inserted[i].iniciali) +
                                             "', '" + Esc(Inserted[i].zabelejka) +
                                             "', '" + Inserted[i].materialna + "')");
                    }
                    // The counters reset only after every statement has run; if one throws, the
                    // catch leaves the queues and the grid as they were.
                    insertedCount = 0;
                    deletedCount = 0;
                    updatedCount = 0;
                    DS.Clear();
                    // Refilling shows the rows as stored, including the registration numbers just
                    // generated.
                    odbcDataAdapter.Fill(DS);
                    MessageBox.Show("Мерната единица беше запаметена успешно.", "Примерна ERP",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Примерна ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
