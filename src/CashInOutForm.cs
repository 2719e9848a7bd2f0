/*
 * Records a cash-in or cash-out amount on a fiscal printer when the user presses the execute
 * button. The click handler reads the printer settings from conf\FiscalPrinter.fennerel into the
 * form's fields and then branches on the model value. "FPrint" writes one command line into a file
 * whose path comes from conf\FPrint.fennerel, while "Tremol" sends a signed amount over a serial
 * port. Any exception is shown in a message box, and a model matching neither value does nothing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;

namespace EvteLin
{
    public partial class CashInOutForm : Form
    {
        /// <summary>
        /// These settings are filled from the configuration file on each click, not in the
        /// constructor, so edits to the file take effect without reopening the form.
        /// </summary>
        private string model;
        private string port;
        private int speed;
        private string DanGrupa;
        private string operatorNomer;
        private string operatorParola;
        public CashInOutForm()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
            //Четене на настройки от конфигурационния файл
            StreamReader sr = File.OpenText(@"conf\FiscalPrinter.fennerel");
            // The file alternates lines: each value follows a line that is read and thrown away,
            // so the order of these reads must match the file's layout exactly.
            sr.ReadLine();
            model = sr.ReadLine();
            sr.ReadLine();
            port = sr.ReadLine();
            sr.ReadLine();
            // Convert.ToInt32 throws on a non-numeric or missing line, which ends up in the catch
            // below.
            speed = Convert.ToInt32(sr.ReadLine());
            sr.ReadLine();
            DanGrupa = sr.ReadLine();
            sr.ReadLine();
            operatorNomer = sr.ReadLine();
            sr.ReadLine();
            operatorParola = sr.ReadLine();

            sr.Close();

            if (model == "FPrint")
            {
                // For FPrint, the operation is written as one command line into a file that the
                // printer driver reads. The operator number and the target path come from
                // FPrint.fennerel.
                sr = File.OpenText(@"conf\FPrint.fennerel");
                sr.ReadLine();
                // Same alternating layout as the main file: a discarded line, the operator number,
                // another discarded line, then the output path.
                int FPOperator = Convert.ToInt32(sr.ReadLine());
                sr.ReadLine();
                string FPFile = sr.ReadLine();
                Convertirane fConv = new Convertirane();
                // The result is discarded, but the parse throws on text that is not a number
                // before the output file is created. A comma is accepted as decimal separator, so
                // "12,5" parses as 12.5.
                decimal.Parse(textSuma.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                StreamWriter ini = File.CreateText(FPFile);
                // Direction is encoded as 0 for cash in and 1 for cash out in the command line.
                int InOut = radioIn.Checked ? 0 : 1;
                ini.WriteLine("I,"+FPOperator+",______,_,__;"+InOut+";"+fConv.stringToMoney(textSuma.Text,2) +";;;;");
                ini.Close();
            }
            else if(model == "Tremol")
            {
                Tremol.FP fp = new Tremol.FP();
                SerialPort sp = new SerialPort(this.port, this.speed);
                // Cash out is sent as a negative amount by prefixing a minus sign: "25.50" becomes
                // -25.50. This parse uses the current culture, unlike the invariant-culture parse
                // in the FPrint branch.
                decimal suma = radioIn.Checked ? decimal.Parse(this.textSuma.Text) : decimal.Parse("-" + this.textSuma.Text);
                // The serial port is opened here and given to the driver, and it is closed
                // afterwards, also if an error occurs.
                sp.Open();
                try
                {
                    fp.OpenPort(sp, 5);
                    fp.OfficialSums(1, "0000", '0', suma, "");
                    fp.ClosePort();
                }
                finally
                {
                    sp.Close();
                }
            }
            
            }
            catch (Exception x)
            {
                // Configuration, parsing, file and port errors all end here, so the form stays
                // open and the user can correct the amount and retry.
                MessageBox.Show(x.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
