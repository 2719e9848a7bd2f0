/*
 * A small dialog reads one expense amount, checks that it is a number and passes it as a double to
 * the DostavkaForm that opened it, then closes. Cancelling closes it without calling back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Asks for an expense of the delivery (transport, customs ...) and hands it to the delivery's
    /// razpredeliRazhodClose, which spreads it over the lines by their value.
    /// </summary>
    public class DostRazpredeliRazhodForm : Form
    {
        private Label label1;
        private TextBox textRazhod;
        private Button buttonOK;
        private Button buttonClose;
        private IContainer components = null;
        /// <summary>
        /// The delivery form that opened this dialog; buttonOK calls back into it, so it must not
        /// be null.
        /// </summary>
        private DostavkaForm parent;

        public DostRazpredeliRazhodForm(DostavkaForm parent)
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

        /// <summary>
        /// Enter presses buttonOK because it is set as the AcceptButton, and the amount box takes
        /// at most 15 characters.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            textRazhod = new TextBox();
            buttonOK = new Button();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Разход за разпределяне";
            // 
            // textRazhod
            // 
            textRazhod.Location = new Point(150, 12);
            textRazhod.MaxLength = 15;
            textRazhod.Name = "textRazhod";
            textRazhod.Size = new Size(100, 20);
            textRazhod.TabIndex = 0;
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(44, 45);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(100, 30);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "Разпредели";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(150, 45);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Отказ";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // DostRazpredeliRazhodForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(262, 87);
            Controls.Add(label1);
            Controls.Add(textRazhod);
            Controls.Add(buttonOK);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "DostRazpredeliRazhodForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Разпредели разход";
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A value that is not a number only shows a message and leaves the dialog open so the
            // user can correct it.
            if (!RegExChecks.isStrNumber(textRazhod.Text))
            {
                MessageBox.Show("Въведете разхода като число.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            parent.razpredeliRazhodClose(new Convertirane().stringToDouble(textRazhod.Text));
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
