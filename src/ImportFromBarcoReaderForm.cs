/*
 * Lets the user pick a text file, by dialog or by typed path. On import it reads the file whole,
 * keeps each non-blank line trimmed and in file order, and publishes the list through
 * GlobalVars.ImportBarcodove before closing. A read error shows its message and leaves the form
 * open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Reads the text file of a barcode reader, one code a line, into GlobalVars.ImportBarcodove,
    /// in the order of the file (a delivery reads it as pairs: barcode, then serial number). Closed
    /// without importing, it leaves the list null.
    /// </summary>
    public class ImportFromBarcoReaderForm : Form
    {
        private Label label1;
        private TextBox textFile;
        private Button buttonBrowse;
        private Button buttonImport;
        private Button buttonClose;
        private OpenFileDialog openFileDialog;
        private IContainer components = null;

        public ImportFromBarcoReaderForm()
        {
            InitializeComponent();
            // Reset on every construction, so a caller reading the global after the dialog never
            // sees a list from an earlier import.
            GlobalVars.ImportBarcodove = null;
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
            label1 = new Label();
            textFile = new TextBox();
            buttonBrowse = new Button();
            buttonImport = new Button();
            buttonClose = new Button();
            openFileDialog = new OpenFileDialog();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Файл";
            // 
            // textFile
            // 
            textFile.Location = new Point(60, 12);
            textFile.Name = "textFile";
            textFile.Size = new Size(300, 20);
            textFile.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            buttonBrowse.Location = new Point(366, 10);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new Size(30, 23);
            buttonBrowse.TabIndex = 1;
            buttonBrowse.Text = "...";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += new EventHandler(buttonBrowse_Click);
            // 
            // buttonImport
            // 
            buttonImport.Location = new Point(190, 45);
            buttonImport.Name = "buttonImport";
            buttonImport.Size = new Size(100, 30);
            buttonImport.TabIndex = 2;
            buttonImport.Text = "Импортирай";
            buttonImport.UseVisualStyleBackColor = true;
            buttonImport.Click += new EventHandler(buttonImport_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(296, 45);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 3;
            buttonClose.Text = "Отказ";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "Текстови файлове (*.txt)|*.txt|Всички файлове (*.*)|*.*";
            // 
            // ImportFromBarcoReaderForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(408, 87);
            Controls.Add(label1);
            Controls.Add(textFile);
            Controls.Add(buttonBrowse);
            Controls.Add(buttonImport);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ImportFromBarcoReaderForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Импорт от баркод четец";
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                textFile.Text = openFileDialog.FileName;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Blank lines are skipped, so a pair is never split by an empty line.
                List<string> kodove = new List<string>();
                foreach (string red in File.ReadAllLines(textFile.Text))
                {
                    if (red.Trim() != "")
                        kodove.Add(red.Trim());
                }
                // Assigned only after the whole file is read, so an empty or bad path throws
                // before this line and the global stays null.
                GlobalVars.ImportBarcodove = kodove;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
