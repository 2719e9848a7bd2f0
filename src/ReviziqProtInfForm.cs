/*
 * Report form for a stock-check protocol, with a top panel where the warehouse, date, employee and
 * MOL can be edited before printing. Load fills the panel from GlobalVars.Revizii and the MOL list
 * from mol_nashi. The report is built only when the button is pressed: it writes the panel back to
 * GlobalVars.Revizii, adds the firm name and shows protokol_reviziq.rpt limited to reviziiPK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace EvteLin
{
    /// <summary>
    /// The details of the protocol of the stock check GlobalVars.Revizii.reviziiPK: the warehouse,
    /// the date and the employee that ReviziqForm hands on in GlobalVars.Revizii, and the MOL of the
    /// warehouse. "Направи" keeps them in GlobalVars.Revizii and shows the protocol.
    /// </summary>
    public class ReviziqProtInfForm : ReportViewerForm
    {
        private Panel panelInf;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox textSklad;
        private TextBox textData;
        private TextBox textSlujitel;
        private ComboBox comboMol;
        private Button buttonMake;

        public ReviziqProtInfForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The panel is added after the viewer, so docking lays out the top panel first and the
        /// fill-docked viewer takes the area below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelInf = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.textSklad = new TextBox();
            this.textData = new TextBox();
            this.textSlujitel = new TextBox();
            this.comboMol = new ComboBox();
            this.buttonMake = new Button();
            this.panelInf.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInf
            // 
            this.panelInf.Controls.Add(this.label1);
            this.panelInf.Controls.Add(this.textSklad);
            this.panelInf.Controls.Add(this.label2);
            this.panelInf.Controls.Add(this.textData);
            this.panelInf.Controls.Add(this.label3);
            this.panelInf.Controls.Add(this.textSlujitel);
            this.panelInf.Controls.Add(this.label4);
            this.panelInf.Controls.Add(this.comboMol);
            this.panelInf.Controls.Add(this.buttonMake);
            this.panelInf.Dock = DockStyle.Top;
            this.panelInf.Name = "panelInf";
            this.panelInf.Size = new Size(784, 70);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Склад";
            // 
            // textSklad
            // 
            this.textSklad.Location = new Point(75, 9);
            this.textSklad.Name = "textSklad";
            this.textSklad.Size = new Size(180, 20);
            this.textSklad.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Дата";
            // 
            // textData
            // 
            this.textData.Location = new Point(75, 37);
            this.textData.Name = "textData";
            this.textData.Size = new Size(100, 20);
            this.textData.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(275, 12);
            this.label3.Name = "label3";
            this.label3.Text = "Служител";
            // 
            // textSlujitel
            // 
            this.textSlujitel.Location = new Point(345, 9);
            this.textSlujitel.Name = "textSlujitel";
            this.textSlujitel.Size = new Size(180, 20);
            this.textSlujitel.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(275, 40);
            this.label4.Name = "label4";
            this.label4.Text = "МОЛ";
            // 
            // comboMol
            // 
            this.comboMol.FormattingEnabled = true;
            this.comboMol.Location = new Point(345, 37);
            this.comboMol.Name = "comboMol";
            this.comboMol.Size = new Size(180, 21);
            this.comboMol.TabIndex = 4;
            // 
            // buttonMake
            // 
            this.buttonMake.Location = new Point(560, 20);
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.Size = new Size(100, 30);
            this.buttonMake.TabIndex = 5;
            this.buttonMake.Text = "Направи";
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new EventHandler(this.buttonMake_Click);
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.TabIndex = 6;
            // 
            // ReviziqProtInfForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.panelInf);
            this.Name = "ReviziqProtInfForm";
            this.Text = "Протокол за ревизия";
            this.Load += new EventHandler(this.ReviziqProtInfForm_Load);
            this.panelInf.ResumeLayout(false);
            this.panelInf.PerformLayout();
            this.ResumeLayout(false);
        }

        private void ReviziqProtInfForm_Load(object sender, EventArgs e)
        {
            try
            {
                textSklad.Text = GlobalVars.Revizii.sklad;
                textData.Text = GlobalVars.Revizii.data;
                textSlujitel.Text = GlobalVars.Revizii.slujitel;
                // The list holds only MOLs not marked deleted, in key order.
                foreach (string mol in DataManip.arrString("select ime from mol_nashi where is_del = 0 order by pk"))
                {
                    comboMol.Items.Add(mol);
                }
                // The combo accepts free text, so a stored MOL that is no longer in the list is
                // still shown.
                comboMol.Text = GlobalVars.Revizii.mol;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonMake_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is validated here; empty fields are stored and printed as empty. Storing
                // them back means the next protocol opened starts from these edits.
                GlobalVars.Revizii.sklad = textSklad.Text;
                GlobalVars.Revizii.data = textData.Text;
                GlobalVars.Revizii.slujitel = textSlujitel.Text;
                GlobalVars.Revizii.mol = comboMol.Text;

                ParameterFields fields = new ParameterFields();
                fields.Add(addParameter("firma", DataManip.SelectString("select first 1 ime from nasha_firma_info")));
                fields.Add(addParameter("sklad", GlobalVars.Revizii.sklad));
                fields.Add(addParameter("data", GlobalVars.Revizii.data));
                fields.Add(addParameter("slujitel", GlobalVars.Revizii.slujitel));
                fields.Add(addParameter("mol", GlobalVars.Revizii.mol));
                // Pressing the button again reloads the report into the same document with the
                // current values.
                showReport("protokol_reviziq.rpt", fields, "{revizii.pk} = " + GlobalVars.Revizii.reviziiPK);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
