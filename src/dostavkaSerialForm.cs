/*
 * Collects a serial number, a use-by date and a storage condition and passes them to the
 * DostavkaForm given to the constructor. OK checks the serial, calls serialClose and then closes
 * the form. Each way of closing ends in FormClosed, which enables that form again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// The serial number (batch) of the delivery's current line, with its use-by date and storage
    /// condition, handed to the delivery through serialClose, which enables it again; closed
    /// without OK, the delivery is enabled as it was.
    /// </summary>
    public class dostavkaSerialForm : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textSerial;
        private DateTimePicker dateValidnaDo;
        private TextBox textUslovie;
        private Button buttonOK;
        private Button buttonClose;
        private IContainer components = null;
        private DostavkaForm parent;

        public dostavkaSerialForm(DostavkaForm parent)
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
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            textSerial = new TextBox();
            dateValidnaDo = new DateTimePicker();
            textUslovie = new TextBox();
            buttonOK = new Button();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Сериен номер";
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Годно до";
            label3.AutoSize = true;
            label3.Location = new Point(12, 67);
            label3.Name = "label3";
            label3.Text = "Условия";
            // 
            // textSerial
            // 
            textSerial.Location = new Point(110, 12);
            textSerial.MaxLength = 100;
            textSerial.Name = "textSerial";
            textSerial.Size = new Size(220, 20);
            textSerial.TabIndex = 0;
            // 
            // dateValidnaDo
            // 
            dateValidnaDo.CustomFormat = "dd.MM.yyyy";
            dateValidnaDo.Format = DateTimePickerFormat.Custom;
            dateValidnaDo.Location = new Point(110, 38);
            dateValidnaDo.Name = "dateValidnaDo";
            dateValidnaDo.Size = new Size(220, 20);
            dateValidnaDo.TabIndex = 1;
            // 
            // textUslovie
            // 
            textUslovie.Location = new Point(110, 64);
            textUslovie.MaxLength = 500;
            textUslovie.Name = "textUslovie";
            textUslovie.Size = new Size(220, 20);
            textUslovie.TabIndex = 2;
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(124, 95);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(100, 30);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonClose
            // 
            buttonClose.Image = Properties.Resources.button_cancel_small;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(230, 95);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(100, 30);
            buttonClose.TabIndex = 4;
            buttonClose.Text = "Отказ";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // dostavkaSerialForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(342, 137);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(textSerial);
            Controls.Add(dateValidnaDo);
            Controls.Add(textUslovie);
            Controls.Add(buttonOK);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "dostavkaSerialForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Сериен номер";
            FormClosed += new FormClosedEventHandler(dostavkaSerialForm_FormClosed);
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textSerial.Text.Trim() == "")
            {
                MessageBox.Show("Не сте въвели сериен номер.", "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The serial is trimmed but the condition is not. .Date drops the picker's time of
            // day.
            parent.serialClose(textSerial.Text.Trim(), dateValidnaDo.Value.Date, textUslovie.Text);
            // Closing runs FormClosed, so the delivery is enabled only after serialClose has run.
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the same way for OK, Отказ and the window's own close button.
        /// </summary>
        private void dostavkaSerialForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.Enabled = true;
        }
    }
}
