/*
 * Reports the offers dated within a chosen range. On Load the counterparty list gets an "all"
 * entry followed by every undeleted counterparty as "reg_number. name". The button builds a query
 * for offers between the two dates, narrowed to one counterparty when one is picked, and binds the
 * result to the grid. A confirmed double click on a row stores that row's key in
 * GlobalVars.Oferti, marks the offer as not new and opens OfertaForm. Errors in each handler are
 * shown in a message box.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The offers of a period, of one counterparty or of all; a double click loads the offer into
    /// OfertaForm.
    /// </summary>
    public class SpravkaOferti : Form
    {
        private GroupBox groupBox1;
        private Button buttonMake;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Item 0 is "Всички"; every other item is a counterparty's "reg_number. name" text, which
        /// the button converts back into the number it filters on.
        /// </summary>
        private ComboBox comboKontragent;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private DataGridView dataOferti;
        private System.ComponentModel.IContainer components = null;

        public SpravkaOferti()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.buttonMake = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.comboKontragent = new ComboBox();
            this.dateTo = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.dataOferti = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataOferti).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonMake);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboKontragent);
            this.groupBox1.Controls.Add(this.dateTo);
            this.groupBox1.Controls.Add(this.dateFrom);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(860, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Филтри";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 31);
            this.label1.Name = "label1";
            this.label1.Text = "От дата";
            // 
            // dateFrom
            // 
            this.dateFrom.CustomFormat = "dd.MM.yyyy";
            this.dateFrom.Format = DateTimePickerFormat.Custom;
            this.dateFrom.Location = new Point(69, 25);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new Size(100, 20);
            this.dateFrom.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(185, 31);
            this.label2.Name = "label2";
            this.label2.Text = "До дата";
            // 
            // dateTo
            // 
            this.dateTo.CustomFormat = "dd.MM.yyyy";
            this.dateTo.Format = DateTimePickerFormat.Custom;
            this.dateTo.Location = new Point(237, 25);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new Size(100, 20);
            this.dateTo.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(353, 31);
            this.label3.Name = "label3";
            this.label3.Text = "Контрагент";
            // 
            // comboKontragent
            // 
            this.comboKontragent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKontragent.Location = new Point(425, 27);
            this.comboKontragent.Name = "comboKontragent";
            this.comboKontragent.Size = new Size(250, 21);
            this.comboKontragent.TabIndex = 2;
            // 
            // buttonMake
            // 
            this.buttonMake.Image = EvteLin.Properties.Resources.bar_chart;
            this.buttonMake.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonMake.Location = new Point(745, 17);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new Size(102, 41);
            this.buttonMake.TabIndex = 3;
            this.buttonMake.Text = "Направи  справка";
            this.buttonMake.TextAlign = ContentAlignment.MiddleRight;
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new EventHandler(this.buttonMake_Click);
            // 
            // dataOferti
            // 
            this.dataOferti.AllowUserToAddRows = false;
            this.dataOferti.AllowUserToDeleteRows = false;
            this.dataOferti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataOferti.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataOferti.Location = new Point(12, 84);
            this.dataOferti.Name = "dataOferti";
            this.dataOferti.ReadOnly = true;
            this.dataOferti.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataOferti.Size = new Size(860, 466);
            this.dataOferti.TabIndex = 4;
            this.dataOferti.CellDoubleClick += new DataGridViewCellEventHandler(this.dataOferti_CellDoubleClick);
            // 
            // SpravkaOferti
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(884, 562);
            this.Controls.Add(this.dataOferti);
            this.Controls.Add(this.groupBox1);
            this.Name = "SpravkaOferti";
            this.Text = "Справка оферти";
            this.Load += new EventHandler(this.SpravkaOferti_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataOferti).EndInit();
            this.ResumeLayout(false);
        }

        private void SpravkaOferti_Load(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand com = new OdbcCommand("select reg_number, ime from kontragenti where is_del = '0' order by ime asc", conn);
                com.Connection.Open();
                OdbcDataReader reader = com.ExecuteReader();
                // The "all" entry goes in first so that index 0 always means no counterparty
                // filter, which buttonMake_Click tests with SelectedIndex > 0.
                comboKontragent.Items.Add("Всички");
                while (reader.Read())
                    comboKontragent.Items.Add((string)reader["reg_number"] + ". " + (string)reader["ime"]);
                reader.Close();
                com.Connection.Close();
                // Set after the list is filled so that index 0 exists; the first report is
                // therefore unfiltered.
                comboKontragent.SelectedIndex = 0;
            }
            catch (Exception X)
            {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcDataAdapter ds = new OdbcDataAdapter("", conn);
                // Counterparty, shop and currency are inner joins, so an offer lacking any of them
                // is left out. Employee and the two yes/no texts are left joins and come out null
                // when missing.
                ds.SelectCommand.CommandText = "select o.pk, o.data, o.\"TIME\", k.ime kontragent, m.ime magazin, o.smetka, o.smetka_dds, v.iniciali, " +
                    "o.validna_ot, o.validna_do, platena.text_bg platena, prikliuchena.text_bg prikliuchena, s.mime||' '||s.fime slujitel " +
                    "from oferti o join kontragenti k on o.kontragenti_fk = k.pk join magazini m on o.magazini_fk = m.pk " +
                    "join valuti v on o.valuti_fk = v.pk left join slujiteli s on o.rabotnici_fk = s.pk " +
                    "left join yes_no platena on o.platena = platena.pk left join yes_no prikliuchena on o.prikliuchena = prikliuchena.pk " +
                    "where o.is_del = '0' and o.data between ? and ? ";
                // Both dates are taken without their time and "between" is inclusive, so offers
                // dated on either end date are listed.
                ds.SelectCommand.Parameters.AddWithValue("@ot", dateFrom.Value.Date);
                ds.SelectCommand.Parameters.AddWithValue("@do", dateTo.Value.Date);
                // Each SQL piece ends in a space so the next clause can be appended directly. The
                // counterparty parameter is added after the two dates, matching the order of the
                // "?" marks.
                if (comboKontragent.SelectedIndex > 0)
                {
                    ds.SelectCommand.CommandText += "and k.reg_number = ? ";
                    ds.SelectCommand.Parameters.AddWithValue("@kontr", DataManip.ConvertPK.StringToReg(comboKontragent.Text));
                }
                ds.SelectCommand.CommandText += "order by o.data, o.pk";
                DataSet dta = new DataSet();
                ds.Fill(dta);
                this.dataOferti.DataSource = dta.Tables[0].DefaultView;
                string[] headers = { "Номер", "Дата", "Час", "Контрагент", "Магазин", "Сметка", "Сметка с ДДС", "Валута",
                    "Валидна от", "Валидна до", "Платена", "Приключена", "Служител" };
                // Thirteen headers for the thirteen selected columns, in select order; column 0
                // holds the offer key that the double click reads.
                for (int i = 0; i < headers.Length; i++)
                    this.dataOferti.Columns[i].HeaderText = headers[i];
            }
            catch (Exception X)
            {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dataOferti_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for a header click, so such clicks are ignored before any
                // question is asked.
                if (e.RowIndex > -1 && MessageBox.Show("Искате ли да заредите избраната от вас оферта?", "Екстрийм ERP",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    GlobalVars.Oferti.nova = false;
                    // Cell 0 is o.pk, so the offer's key passes through its text into Int64 before
                    // OfertaForm is created.
                    GlobalVars.Oferti.staraOfertaPK = Convert.ToInt64(dataOferti.Rows[e.RowIndex].Cells[0].Value.ToString());
                    OfertaForm frm = new OfertaForm();
                    frm.Show();
                    GlobalVars.mainVars.pokajiMain = false;
                }
            }
            catch (Exception X)
            {
                MessageBox.Show(X.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
