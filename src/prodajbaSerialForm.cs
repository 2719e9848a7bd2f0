using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The serial numbers (batches) of the good GlobalVars.Prodajbi.serialStokaPK delivered to the
    /// warehouse GlobalVars.Prodajbi.serialSkladPK that still have stock there, with their unit and
    /// use-by date. The chosen one goes to the sale's line GlobalVars.Prodajbi.serialSkladIndex
    /// through serialClose, which enables the sale again; closed without a choice, the sale is
    /// enabled as it was.
    /// </summary>
    public class prodajbaSerialForm : Form
    {
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn serial;
        private DataGridViewTextBoxColumn kolichestvo;
        private DataGridViewTextBoxColumn merna_ed;
        private DataGridViewTextBoxColumn godno_do;
        private DataGridViewTextBoxColumn merna_ed_fk;
        private Button buttonOK;
        private Button buttonClose;
        private IContainer components = null;
        private ProdajbaForm parent;

        public prodajbaSerialForm(ProdajbaForm parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridView = new DataGridView();
            serial = new DataGridViewTextBoxColumn();
            kolichestvo = new DataGridViewTextBoxColumn();
            merna_ed = new DataGridViewTextBoxColumn();
            godno_do = new DataGridViewTextBoxColumn();
            merna_ed_fk = new DataGridViewTextBoxColumn();
            buttonOK = new Button();
            buttonClose = new Button();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { serial, kolichestvo, merna_ed, godno_do, merna_ed_fk });
            dataGridView.Location = new Point(12, 12);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.Size = new Size(460, 250);
            dataGridView.TabIndex = 0;
            dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView_CellDoubleClick);
            serial.HeaderText = "Сериен номер";
            serial.Name = "serial";
            serial.Width = 160;
            kolichestvo.HeaderText = "Наличност";
            kolichestvo.Name = "kolichestvo";
            merna_ed.HeaderText = "Мерна ед.";
            merna_ed.Name = "merna_ed";
            merna_ed.Width = 70;
            godno_do.HeaderText = "Годно до";
            godno_do.Name = "godno_do";
            merna_ed_fk.Name = "merna_ed_fk";
            merna_ed_fk.Visible = false;
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(266, 270);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(100, 30);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "Избери";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(372, 270);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Отказ";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // prodajbaSerialForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 312);
            Controls.Add(dataGridView);
            Controls.Add(buttonOK);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "prodajbaSerialForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Серийни номера";
            Load += new EventHandler(prodajbaSerialForm_Load);
            FormClosed += new FormClosedEventHandler(prodajbaSerialForm_FormClosed);
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }

        private void prodajbaSerialForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Rows are distinct by serial and unit, so a serial delivered in two units gives
                // two rows. The use-by date is looked up by serial and good only, whatever the
                // warehouse. Rows are sorted by use-by date (column 4), then serial.
                OdbcDataAdapter adapter = new OdbcDataAdapter("select distinct l.serien_nomer, l.stoki_merni_ed_fk, me.iniciali, " +
                    "(select first 1 sg.godno_do from srok_na_godnost sg, serial_nums sn where sg.serial_nums_fk = sn.pk and sg.is_del = 0 " +
                    "and sn.ser_pravila = l.serien_nomer and sn.stoki_fk = l.stoki_fk) godno_do " +
                    "from dostavki_list l join dostavki d on d.pk = l.dostavki_fk join stoki_merni_ed sm on sm.pk = l.stoki_merni_ed_fk " +
                    "join merni_edinici me on me.pk = sm.merni_edinici_fk where l.is_del = 0 and d.is_del = 0 and l.stoki_fk = ? " +
                    "and l.skladove_fk = ? and l.serien_nomer is not null and l.serien_nomer <> '' order by 4, 1", GlobalVars.DataBase.conStr);
                adapter.SelectCommand.Parameters.AddWithValue("@stoka", GlobalVars.Prodajbi.serialStokaPK);
                adapter.SelectCommand.Parameters.AddWithValue("@sklad", GlobalVars.Prodajbi.serialSkladPK);
                DataTable partidi = new DataTable();
                adapter.Fill(partidi);
                // One connection and command serve every batch.
                OdbcCommand command = new OdbcCommand("execute procedure gen_serial_kol(?, ?, ?, ?, ?)", new OdbcConnection(GlobalVars.DataBase.conStr));
                command.Connection.Open();
                foreach (DataRow red in partidi.Rows)
                {
                    // The stock of the batch today, in the unit it was delivered in.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@data", DateTime.Today);
                    command.Parameters.AddWithValue("@stoka", GlobalVars.Prodajbi.serialStokaPK);
                    command.Parameters.AddWithValue("@sklad", GlobalVars.Prodajbi.serialSkladPK);
                    command.Parameters.AddWithValue("@me", red["stoki_merni_ed_fk"]);
                    command.Parameters.AddWithValue("@serial", red["serien_nomer"]);
                    double kol = Convert.ToDouble(command.ExecuteScalar());
                    // Batches with zero or negative stock are left out. The row values follow the
                    // grid's column order, and a missing use-by date shows as empty.
                    if (kol > 0)
                        dataGridView.Rows.Add(red["serien_nomer"], kol, red["iniciali"],
                            red["godno_do"] == DBNull.Value ? "" : ((DateTime)red["godno_do"]).ToString("dd.MM.yyyy"), red["stoki_merni_ed_fk"]);
                }
                command.Connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when no batch has stock, since the grid then has no rows.
            if (dataGridView.CurrentRow == null)
            {
                MessageBox.Show("Не сте избрали сериен номер.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataGridViewRow red = dataGridView.CurrentRow;
            // The unit comes from the hidden column, so the sale line takes the unit the batch was
            // delivered in.
            parent.serialClose(red.Cells["serial"].Value.ToString(), Convert.ToInt64(red.Cells["merna_ed_fk"].Value));
            Close();
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, whose double-click chooses nothing.
            if (e.RowIndex > -1)
                buttonOK_Click(null, null);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void prodajbaSerialForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every close, after a choice as well, so the sale is never left
            // disabled.
            parent.Enabled = true;
        }
    }
}
