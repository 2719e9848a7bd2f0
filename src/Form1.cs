namespace EvteLin {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // Glavna forma na programata, sled vhoda na potrebitelq
    public class Form1 : Form {
        private System.ComponentModel.IContainer components = null;

        public Form1() {
            this.InitializeComponent();
        }

        /// <summary>
        /// The login forms stay hidden behind this one, so closing it ends the program.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e) {
            Application.Exit();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(800, 560);
            base.Name = "Form1";
            this.Text = Program.programName;
            base.WindowState = FormWindowState.Maximized;
            base.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
            base.ResumeLayout(false);
        }
    }
}
