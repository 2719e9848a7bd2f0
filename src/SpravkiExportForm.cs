/*
 * Lets the user pick a file and a format, then writes the report held in GlobalVars.DataTypes to
 * that file through DataManip. The browse button only fills the path box, using a filter for the
 * format chosen at that moment. The save button reads the box and the radio buttons, writes the
 * file and closes the form on success. Any error is shown and the form stays open.
 */
namespace EvteLin {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // Eksport na spravkata ot ekrana (GlobalVars.DataTypes.DS i zaglaviqta v DataTypes.cols)
    public class SpravkiExportForm : Form {
        private Label label1;
        private TextBox textPath;
        private Button buttonFind;
        private RadioButton radioExcel;
        private RadioButton radioXML;
        private Button buttonSave;
        private Button buttonClose;
        private SaveFileDialog saveFile;
        private System.ComponentModel.IContainer components = null;

        public SpravkiExportForm() {
            this.InitializeComponent();
        }

        private void buttonFind_Click(object sender, EventArgs e) {
            try {
                // The filter follows the format checked when browsing. Switching the format
                // afterwards leaves the chosen path and its extension as they are.
                this.saveFile.Filter = this.radioXML.Checked ? "XML|*.xml" : "Excel|*.xls";
                if (this.saveFile.ShowDialog() == DialogResult.OK) {
                    this.textPath.Text = this.saveFile.FileName;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the report that the calling screen left in GlobalVars.DataTypes: to Excel with
        /// its column headers, or to XML.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e) {
            try {
                // Only an empty box is stopped here. A bad path fails in the writer and ends up in
                // the catch.
                if (this.textPath.Text == "") {
                    MessageBox.Show("Изберете файл.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (this.radioXML.Checked) {
                    // XML gets no header list; only the Excel writer uses DataTypes.cols.
                    DataManip.TableToXML(this.textPath.Text, GlobalVars.DataTypes.DS);
                }
                else {
                    DataManip.TableToExcel(this.textPath.Text, GlobalVars.DataTypes.DS, GlobalVars.DataTypes.cols);
                }
                this.Close();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// radioExcel starts checked, so Excel is the format unless XML is chosen.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new Label();
            this.textPath = new TextBox();
            this.buttonFind = new Button();
            this.radioExcel = new RadioButton();
            this.radioXML = new RadioButton();
            this.buttonSave = new Button();
            this.buttonClose = new Button();
            this.saveFile = new SaveFileDialog();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Запази в";
            this.textPath.Location = new Point(70, 12);
            this.textPath.Name = "textPath";
            this.textPath.Size = new Size(260, 20);
            this.textPath.TabIndex = 0;
            this.buttonFind.Location = new Point(336, 10);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new Size(75, 23);
            this.buttonFind.TabIndex = 1;
            this.buttonFind.Text = "Намери";
            this.buttonFind.Click += new EventHandler(this.buttonFind_Click);
            this.radioExcel.AutoSize = true;
            this.radioExcel.Checked = true;
            this.radioExcel.Location = new Point(70, 40);
            this.radioExcel.Name = "radioExcel";
            this.radioExcel.TabIndex = 2;
            this.radioExcel.Text = "Excel";
            this.radioXML.AutoSize = true;
            this.radioXML.Location = new Point(160, 40);
            this.radioXML.Name = "radioXML";
            this.radioXML.TabIndex = 3;
            this.radioXML.Text = "XML";
            this.buttonSave.Location = new Point(12, 70);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(100, 30);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Запис";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonClose.Location = new Point(311, 70);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(100, 30);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Изход";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(423, 112);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textPath);
            base.Controls.Add(this.buttonFind);
            base.Controls.Add(this.radioExcel);
            base.Controls.Add(this.radioXML);
            base.Controls.Add(this.buttonSave);
            base.Controls.Add(this.buttonClose);
            base.Name = "SpravkiExportForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Експорт на справка";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
