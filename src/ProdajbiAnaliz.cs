/*
 * Displays, in read-only boxes, two totals that the sale has already stored in
 * GlobalVars.Prodajbi.statistika; otherwise it only closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The totals of the sale's lines that the sale counts into GlobalVars.Prodajbi.statistika: the
    /// quantity of all lines and their weight.
    /// </summary>
    public class ProdajbiAnaliz : Form
    {
        private Label label1;
        private Label label2;
        private TextBox textKolichestva;
        private TextBox textTeglo;
        private Button buttonClose;
        private IContainer components = null;

        public ProdajbiAnaliz()
        {
            InitializeComponent();
            // The values are read and formatted once, when the form is built, so later changes to
            // statistika do not appear until a new form is opened.
            Convertirane convertirane = new Convertirane();
            textKolichestva.Text = convertirane.doubleToString(GlobalVars.Prodajbi.statistika.kolichestva);
            textTeglo.Text = convertirane.doubleToString(GlobalVars.Prodajbi.statistika.teglo);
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
            label2 = new Label();
            textKolichestva = new TextBox();
            textTeglo = new TextBox();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Общо количество";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Общо тегло";
            // 
            // textKolichestva
            // 
            textKolichestva.Location = new Point(120, 12);
            textKolichestva.Name = "textKolichestva";
            textKolichestva.ReadOnly = true;
            textKolichestva.Size = new Size(120, 20);
            textKolichestva.TabIndex = 0;
            // 
            // textTeglo
            // 
            textTeglo.Location = new Point(120, 38);
            textTeglo.Name = "textTeglo";
            textTeglo.ReadOnly = true;
            textTeglo.Size = new Size(120, 20);
            textTeglo.TabIndex = 1;
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(140, 68);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Затвори";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // ProdajbiAnaliz
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(252, 110);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(textKolichestva);
            Controls.Add(textTeglo);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ProdajbiAnaliz";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Анализ на продажбата";
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
