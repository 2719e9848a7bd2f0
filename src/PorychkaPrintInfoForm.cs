/*
 * Loads an order's partner, delivery dates and the partner's MOL names into editable fields, then
 * prints the order with whatever the user leaves there. The load handler reads the order named by
 * GlobalVars.PorFaktura.PorPK and fills the controls. The print button copies the controls back
 * into GlobalVars.PorFaktura and passes the same values to Porychka.rpt as text parameters,
 * limited to that order's rows.
 */
using System;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// Prints the order in GlobalVars.PorFaktura.PorPK: the partner it goes to, his
    /// representative, the delivery dates (earliest, latest, desired; from the order) and the
    /// conditions are put into GlobalVars.PorFaktura and shown with the order's goods in the
    /// report below.
    /// </summary>
    public class PorychkaPrintInfoForm : ReportViewerForm
    {
        private Label labelKlient;
        private Label labelPredstavitel;
        private Label labelNaiRano;
        private Label labelNaiKysno;
        private Label labelJelana;
        private Label labelUslovie;
        private TextBox textKlient;
        private ComboBox comboPredstavitel;
        private DateTimePicker dateNaiRano;
        private DateTimePicker dateNaiKysno;
        private DateTimePicker dateJelana;
        private TextBox textUslovie;
        private Button buttonPrint;

        public PorychkaPrintInfoForm()
        {
            InitializeComponent();
        }

        private void PorychkaPrintInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // All three pickers show day.month.year only, the same form the print step uses
                // for the report parameters.
                dateNaiRano.CustomFormat = "dd.MM.yyyy";
                dateNaiRano.Format = DateTimePickerFormat.Custom;
                dateNaiKysno.CustomFormat = "dd.MM.yyyy";
                dateNaiKysno.Format = DateTimePickerFormat.Custom;
                dateJelana.CustomFormat = "dd.MM.yyyy";
                dateJelana.Format = DateTimePickerFormat.Custom;

                // The partner and the dates come from the order; his MOLs are offered as the
                // representative.
                OdbcConnection con = new OdbcConnection(GlobalVars.DataBase.conStr);
                OdbcCommand com = new OdbcCommand("select k.pk, k.ime, p.nai_rano, p.kraen_srok_dostavka, p.jelana_data from porychki p, kontragenti k where p.kontragenti_fk = k.pk and p.pk = ?", con);
                com.Parameters.AddWithValue("@pk", GlobalVars.PorFaktura.PorPK);
                com.Connection.Open();
                OdbcDataReader reader = com.ExecuteReader();
                // Stays 0 when no order row is found; the MOL query below then runs with key 0,
                // and the partner and date fields keep their defaults.
                long kontr = 0;
                if (reader.Read())
                {
                    kontr = (long)reader["pk"];
                    textKlient.Text = Convert.ToString(reader["ime"]);
                    // A null date leaves that picker at the value it already had.
                    if (reader["nai_rano"] != DBNull.Value) dateNaiRano.Value = (DateTime)reader["nai_rano"];
                    if (reader["kraen_srok_dostavka"] != DBNull.Value) dateNaiKysno.Value = (DateTime)reader["kraen_srok_dostavka"];
                    if (reader["jelana_data"] != DBNull.Value) dateJelana.Value = (DateTime)reader["jelana_data"];
                }
                // The reader is closed before the command gets a new text, because one connection
                // and one command serve both queries.
                reader.Close();
                com.CommandText = "select ime from mol_kontr where is_del = 0 and kontragenti_fk = ? order by pk";
                com.Parameters.Clear();
                com.Parameters.AddWithValue("@pk", kontr);
                reader = com.ExecuteReader();
                // Only MOL rows not marked deleted are listed, in key order, so the lowest key is
                // the one preselected below.
                while (reader.Read())
                    comboPredstavitel.Items.Add(Convert.ToString(reader["ime"]));
                reader.Close();
                com.Connection.Close();
                // With no MOLs the combo stays empty, but its text can still be typed, since its
                // style is left editable.
                if (comboPredstavitel.Items.Count > 0)
                    comboPredstavitel.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Any failure is shown here, and the form stays open with what was filled so far.
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The values go into GlobalVars.PorFaktura before the report runs, so it holds
                // what was last printed.
                GlobalVars.PorFaktura.klient = textKlient.Text;
                GlobalVars.PorFaktura.predstavitel = comboPredstavitel.Text;
                GlobalVars.PorFaktura.nai_rano = dateNaiRano.Value.Date;
                GlobalVars.PorFaktura.nai_kysno = dateNaiKysno.Value.Date;
                GlobalVars.PorFaktura.jelana_data = dateJelana.Value.Date;
                GlobalVars.PorFaktura.Uslovie = textUslovie.Text;

                // Every parameter goes to the report as text; the dates are formatted as
                // dd.MM.yyyy, so the fifth of March gives 05.03 followed by the four-digit year.
                ParameterFields pfs = new ParameterFields();
                pfs.Add(addParameter("klient", GlobalVars.PorFaktura.klient));
                pfs.Add(addParameter("predstavitel", GlobalVars.PorFaktura.predstavitel));
                pfs.Add(addParameter("nai_rano", GlobalVars.PorFaktura.nai_rano.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("nai_kysno", GlobalVars.PorFaktura.nai_kysno.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("jelana_data", GlobalVars.PorFaktura.jelana_data.ToString("dd.MM.yyyy")));
                pfs.Add(addParameter("uslovie", GlobalVars.PorFaktura.Uslovie));
                // The lines are those of the order, without the deleted ones.
                showReport("Porychka.rpt", pfs, "{porychki.pk} = " + GlobalVars.PorFaktura.PorPK + " and {porychki_fk.is_del} = 0");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// crystalReportViewer1 is not created here but moved to y 96, under the fields, and
        /// anchored on all four sides, so only it grows when the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelKlient = new System.Windows.Forms.Label();
            this.labelPredstavitel = new System.Windows.Forms.Label();
            this.labelNaiRano = new System.Windows.Forms.Label();
            this.labelNaiKysno = new System.Windows.Forms.Label();
            this.labelJelana = new System.Windows.Forms.Label();
            this.labelUslovie = new System.Windows.Forms.Label();
            this.textKlient = new System.Windows.Forms.TextBox();
            this.comboPredstavitel = new System.Windows.Forms.ComboBox();
            this.dateNaiRano = new System.Windows.Forms.DateTimePicker();
            this.dateNaiKysno = new System.Windows.Forms.DateTimePicker();
            this.dateJelana = new System.Windows.Forms.DateTimePicker();
            this.textUslovie = new System.Windows.Forms.TextBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelKlient
            // 
            this.labelKlient.AutoSize = true;
            this.labelKlient.Location = new System.Drawing.Point(12, 15);
            this.labelKlient.Name = "labelKlient";
            this.labelKlient.Text = "Клиент";
            // 
            // textKlient
            // 
            this.textKlient.Location = new System.Drawing.Point(100, 12);
            this.textKlient.MaxLength = 300;
            this.textKlient.Name = "textKlient";
            this.textKlient.Size = new System.Drawing.Size(250, 20);
            this.textKlient.TabIndex = 0;
            // 
            // labelPredstavitel
            // 
            this.labelPredstavitel.AutoSize = true;
            this.labelPredstavitel.Location = new System.Drawing.Point(12, 41);
            this.labelPredstavitel.Name = "labelPredstavitel";
            this.labelPredstavitel.Text = "Представител";
            // 
            // comboPredstavitel
            // 
            this.comboPredstavitel.Location = new System.Drawing.Point(100, 38);
            this.comboPredstavitel.Name = "comboPredstavitel";
            this.comboPredstavitel.Size = new System.Drawing.Size(250, 21);
            this.comboPredstavitel.TabIndex = 1;
            // 
            // labelUslovie
            // 
            this.labelUslovie.AutoSize = true;
            this.labelUslovie.Location = new System.Drawing.Point(12, 67);
            this.labelUslovie.Name = "labelUslovie";
            this.labelUslovie.Text = "Условия";
            // 
            // textUslovie
            // 
            this.textUslovie.Location = new System.Drawing.Point(100, 64);
            this.textUslovie.MaxLength = 500;
            this.textUslovie.Name = "textUslovie";
            this.textUslovie.Size = new System.Drawing.Size(250, 20);
            this.textUslovie.TabIndex = 2;
            // 
            // labelNaiRano
            // 
            this.labelNaiRano.AutoSize = true;
            this.labelNaiRano.Location = new System.Drawing.Point(370, 15);
            this.labelNaiRano.Name = "labelNaiRano";
            this.labelNaiRano.Text = "Не по-рано от";
            // 
            // dateNaiRano
            // 
            this.dateNaiRano.Location = new System.Drawing.Point(460, 12);
            this.dateNaiRano.Name = "dateNaiRano";
            this.dateNaiRano.Size = new System.Drawing.Size(120, 20);
            this.dateNaiRano.TabIndex = 3;
            // 
            // labelNaiKysno
            // 
            this.labelNaiKysno.AutoSize = true;
            this.labelNaiKysno.Location = new System.Drawing.Point(370, 41);
            this.labelNaiKysno.Name = "labelNaiKysno";
            this.labelNaiKysno.Text = "Краен срок";
            // 
            // dateNaiKysno
            // 
            this.dateNaiKysno.Location = new System.Drawing.Point(460, 38);
            this.dateNaiKysno.Name = "dateNaiKysno";
            this.dateNaiKysno.Size = new System.Drawing.Size(120, 20);
            this.dateNaiKysno.TabIndex = 4;
            // 
            // labelJelana
            // 
            this.labelJelana.AutoSize = true;
            this.labelJelana.Location = new System.Drawing.Point(370, 67);
            this.labelJelana.Name = "labelJelana";
            this.labelJelana.Text = "Желана дата";
            // 
            // dateJelana
            // 
            this.dateJelana.Location = new System.Drawing.Point(460, 64);
            this.dateJelana.Name = "dateJelana";
            this.dateJelana.Size = new System.Drawing.Size(120, 20);
            this.dateJelana.TabIndex = 5;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Image = global::EvteLin.Properties.Resources.invoice;
            this.buttonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrint.Location = new System.Drawing.Point(600, 12);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(103, 40);
            this.buttonPrint.TabIndex = 6;
            this.buttonPrint.Text = "Принтирай";
            this.buttonPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 96);
            this.crystalReportViewer1.Size = new System.Drawing.Size(784, 466);
            this.crystalReportViewer1.TabIndex = 7;
            // 
            // PorychkaPrintInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.labelKlient);
            this.Controls.Add(this.textKlient);
            this.Controls.Add(this.labelPredstavitel);
            this.Controls.Add(this.comboPredstavitel);
            this.Controls.Add(this.labelUslovie);
            this.Controls.Add(this.textUslovie);
            this.Controls.Add(this.labelNaiRano);
            this.Controls.Add(this.dateNaiRano);
            this.Controls.Add(this.labelNaiKysno);
            this.Controls.Add(this.dateNaiKysno);
            this.Controls.Add(this.labelJelana);
            this.Controls.Add(this.dateJelana);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "PorychkaPrintInfoForm";
            this.Text = "Поръчка - форма за принтиране";
            this.Load += new System.EventHandler(this.PorychkaPrintInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
