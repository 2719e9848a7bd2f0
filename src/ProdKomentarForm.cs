/*
 * Shows a small dialog for the sale whose key is in GlobalVars.Prodajbi.prodPK, so that key must
 * be set before the form is shown. On load, the text box is filled with that sale's nomer_dokument
 * value from the prodajbi table. Pressing OK copies the box's text into
 * GlobalVars.Prodajbi.komentar and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    public class ProdKomentarForm : Form
    {
        private TextBox textKomentar;
        private Button buttonOK;
        private IContainer components = null;

        public ProdKomentarForm()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the OK button writes back, so closing the window any other way leaves komentar
            // unchanged; the text is at most 200 characters because of the box's MaxLength.
            GlobalVars.Prodajbi.komentar = textKomentar.Text;
            this.Close();
        }

        private void textKomentar_TextChanged(object sender, EventArgs e)
        {

        }

        private void ProdKomentarForm_Load(object sender, EventArgs e)
        {
            // The key is turned into text and any single quote is doubled so that it cannot end
            // the quoted SQL literal early; if no row matches, the box gets whatever SelectString
            // returns for an empty result.
            textKomentar.Text=DataManip.SelectString(
                "select p.nomer_dokument from prodajbi p where p.pk = '" + Convert.ToString(GlobalVars.Prodajbi.prodPK).Replace("'", "''") + "'");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProdKomentarForm));
            this.textKomentar = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textKomentar
            // 
            this.textKomentar.Location = new System.Drawing.Point(12, 12);
            this.textKomentar.MaxLength = 200;
            this.textKomentar.Multiline = true;
            this.textKomentar.Name = "textKomentar";
            this.textKomentar.Size = new System.Drawing.Size(250, 149);
            this.textKomentar.TabIndex = 0;
            this.textKomentar.TextChanged += new System.EventHandler(this.textKomentar_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(102, 167);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ProdKomentarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 202);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textKomentar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProdKomentarForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добави коментар";
            this.Load += new System.EventHandler(this.ProdKomentarForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
