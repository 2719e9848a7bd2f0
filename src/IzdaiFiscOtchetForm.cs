/*
 * Issues the report on a button press. The model, port and speed come from a settings file, the
 * report kind comes from the radio buttons, and the model chooses the path. Two models get one
 * command frame written to the serial port. Two others go through an FPrint object, with an
 * operator and a file taken from a second settings file. Any other model name does nothing and
 * shows nothing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Issues the daily fiscal report on the printer that conf\FiscalPrinter.fennerel names: with
    /// zeroing (Z), which closes the day, or without (X). The sale screens open it.
    /// </summary>
    public class IzdaiFiscOtchetForm : Form
    {
        private RadioButton radioZ;
        private RadioButton radioX;
        private Button buttonPrint;
        private Button buttonClose;
        /// <summary>
        /// Created in the components container, so it is disposed with the form.
        /// </summary>
        private System.IO.Ports.SerialPort serPort;
        private IContainer components = null;

        public IzdaiFiscOtchetForm()
        {
            InitializeComponent();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings file alternates a label line and a value line: model, port, speed.
                StreamReader re = File.OpenText(@"conf\FiscalPrinter.fennerel");
                // The values sit on the second, fourth and sixth lines. A missing speed line reads
                // as null, Convert.ToInt32 makes it 0, and setting BaudRate to 0 throws, which
                // ends in the message box.
                re.ReadLine();
                string model = re.ReadLine();
                re.ReadLine();
                string port = re.ReadLine();
                re.ReadLine();
                int speed = Convert.ToInt32(re.ReadLine());
                re.Close();

                // The kind of the daily report: 0 with zeroing, 2 without.
                string vid = radioZ.Checked ? "0" : "2";

                if (model == "Datecs FP-1000" || model == "Datecs FP-60")
                {
                    byte[] komanda;
                    if (model == "Datecs FP-1000")
                    {
                        FiscalPrinters.DatecsFP1000 DatecsFP1000 = new FiscalPrinters.DatecsFP1000();
                        // Both models get the same command code and data byte; only the class that
                        // frames them differs.
                        komanda = DatecsFP1000.izpratiKomanda(0x45, 0x20, DatecsFP1000.stringToUTFBytes(vid));
                    }
                    else
                    {
                        FiscalPrinters.DatecsFP60 DatecsFP60 = new FiscalPrinters.DatecsFP60();
                        komanda = DatecsFP60.izpratiKomanda(0x45, 0x20, DatecsFP60.stringToUTFBytes(vid));
                    }
                    serPort.PortName = port;
                    serPort.BaudRate = speed;
                    // The port is opened for this one write and closed after a 100 ms pause; no
                    // reply from the printer is read.
                    serPort.Open();
                    serPort.Write(komanda, 0, komanda.Length);
                    System.Threading.Thread.Sleep(100);
                    serPort.Close();
                }
                else if (model == "FPrint" || model == "Daisy")
                {
                    // The operator number and the command file come from FPrint.fennerel.
                    re = File.OpenText(@"conf\FPrint.fennerel");
                    re.ReadLine();
                    int FPOperator = Convert.ToInt32(re.ReadLine());
                    re.ReadLine();
                    string FPFile = re.ReadLine();
                    re.Close();

                    FiscalPrinters.FPrint fp = new FiscalPrinters.FPrint();
                    // The report kind goes as the number 0 or 2, together with the current year
                    // and month.
                    fp.IzdaiOtchet(FPFile, Convert.ToInt32(vid), DateTime.Now.Year, DateTime.Now.Month, FPOperator);
                }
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
            this.components = new System.ComponentModel.Container();
            this.radioZ = new System.Windows.Forms.RadioButton();
            this.radioX = new System.Windows.Forms.RadioButton();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.serPort = new System.IO.Ports.SerialPort(this.components);
            this.SuspendLayout();
            // 
            // radioZ
            // 
            this.radioZ.AutoSize = true;
            this.radioZ.Checked = true;
            this.radioZ.Location = new System.Drawing.Point(12, 12);
            this.radioZ.Name = "radioZ";
            this.radioZ.Size = new System.Drawing.Size(200, 17);
            this.radioZ.TabIndex = 0;
            this.radioZ.TabStop = true;
            this.radioZ.Text = "Дневен отчет с нулиране (Z)";
            this.radioZ.UseVisualStyleBackColor = true;
            // 
            // radioX
            // 
            this.radioX.AutoSize = true;
            this.radioX.Location = new System.Drawing.Point(12, 35);
            this.radioX.Name = "radioX";
            this.radioX.Size = new System.Drawing.Size(200, 17);
            this.radioX.TabIndex = 1;
            this.radioX.Text = "Дневен отчет без нулиране (X)";
            this.radioX.UseVisualStyleBackColor = true;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(12, 67);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(75, 23);
            this.buttonPrint.TabIndex = 2;
            this.buttonPrint.Text = "Издай";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(156, 67);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Затвори";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // IzdaiFiscOtchetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 102);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.radioX);
            this.Controls.Add(this.radioZ);
            this.Name = "IzdaiFiscOtchetForm";
            this.Text = "Фискален отчет";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
