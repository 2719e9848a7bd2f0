/*
 * Sends fiscal-memory report commands to a fiscal printer over serPort. Each print button first
 * calls loadFiscalData, which reads model and port settings from conf\FiscalPrinter.fennerel and
 * applies them to serPort. The model string then picks one of two FiscalPrinters classes, whose
 * izpratiKomanda builds a frame from 0x5e, 0x20 and the date text. That frame is written once, and
 * the port is closed after a 100 ms pause. The first tab sends a from/to date range and the second
 * sends a month with a year, or a year alone. The form fills the year list on load and refills the
 * month list whenever the year changes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvteLin
{
    public partial class otchetFiscMemForm : Form
    {
        /// <summary>
        /// Set by loadFiscalData; a model matching neither supported string means nothing is sent
        /// and no message appears.
        /// </summary>
        private string model;
        private string port;
        private int speed;
        private string DanGrupa;
        private string operatorNomer;
        private string operatorParola;

        public otchetFiscMemForm()
        {
            InitializeComponent();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zero-pads 1 to 9 to two characters, so 3 gives "03" and 11 gives "11"; 0 and negatives
        /// come back unpadded, so 0 gives "0". The char plus string yields string concatenation,
        /// not arithmetic.
        /// </summary>
        private string monthNumToStr(int number)
        {
            if ((number > 0) && (number < 10))
            {
                return '0' + Convert.ToString(number);
            }
            else
            {
                return Convert.ToString(number);
            }
        }

        /// <summary>
        /// Maps 1 to 12 to month names and anything else to an empty string. Since the lists fill
        /// from 1, item i-1 is month i, which buttonPrint2_Click relies on.
        /// </summary>
        private string numberToMonth(int number)
        {
            string month="";
            switch (number)
            {
                case 1: month="Януари"; break;
                case 2: month="Февруари"; break;
                case 3: month="Март"; break;
                case 4: month="Април"; break;
                case 5: month="Май"; break;
                case 6: month="Юни"; break;
                case 7: month="Юли"; break;
                case 8: month="Август"; break;
                case 9: month="Септември"; break;
                case 10: month="Октомври"; break;
                case 11: month="Ноември"; break;
                case 12: month="Декември"; break;
            }

            return month;
        }
        
        /// <summary>
        /// The file alternates label lines and value lines. Each discarded ReadLine skips a label,
        /// and the value lines must come in this order: model, port, speed, data group, operator
        /// number, operator password. A missing file or a non-numeric speed throws to the calling
        /// click handler.
        /// </summary>
        private void loadFiscalData()
        {
            System.IO.StreamReader re = System.IO.File.OpenText(@"conf\FiscalPrinter.fennerel");
            re.ReadLine();
            model = re.ReadLine();
            re.ReadLine();
            port = re.ReadLine();
            re.ReadLine();
            speed = Convert.ToInt32(re.ReadLine());
            re.ReadLine();
            DanGrupa = re.ReadLine();
            re.ReadLine();
            operatorNomer = re.ReadLine();
            re.ReadLine();
            operatorParola = re.ReadLine();
            re.Close();

            // Port name and baud rate must be set here, before the callers call Open.
            serPort.PortName = port;
            serPort.BaudRate = speed;
        }

        private void otchetFiscMemForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Years run from the current year down to 1970, newest first.
                for (int i = Convert.ToInt32(DateTime.Now.ToString("yyyy")); i >= 1970; i--)
                {
                    comboYear.Items.Add(i);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {           
                int i;
                comboMonth.Items.Clear();
                // For the current year only months up to now are listed; when the current month is
                // 4, the list holds the first four months. Other years get all twelve.
                if (comboYear.Text != DateTime.Now.ToString("yyyy"))
                {
                    for (i = 1; i <= 12; i++)
                    {
                        comboMonth.Items.Add(numberToMonth(i));
                    }
                }
                else
                {
                    for (i = 1; i <= DateTime.Now.Month; i++ )
                    {
                        comboMonth.Items.Add(numberToMonth(i));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                loadFiscalData();
                if (model == "Datecs FP-1000")
                {
                    serPort.Open();
                    FiscalPrinters.DatecsFP1000 DatecsFP1000 = new FiscalPrinters.DatecsFP1000();
                    // The frame is built twice with the same arguments, once for its bytes and
                    // once for its Length; the dates go out as six-digit ddMMyy values joined by a
                    // comma.
                    serPort.Write(DatecsFP1000.izpratiKomanda(0x5e, 0x20, DatecsFP1000.stringToUTFBytes(dateOt.Value.ToString("ddMMyy") + "," + dateDo.Value.ToString("ddMMyy"))), 0, DatecsFP1000.izpratiKomanda(0x5e, 0x20, DatecsFP1000.stringToUTFBytes(dateOt.Value.ToString("ddMMyy") + "," + dateDo.Value.ToString("ddMMyy"))).Length);
                    System.Threading.Thread.Sleep(100);
                    serPort.Close();
                }
                else if (model == "Datecs FP-60")
                {
                    serPort.Open();
                    FiscalPrinters.DatecsFP60 DatecsFP60 = new FiscalPrinters.DatecsFP60();
                    serPort.Write(DatecsFP60.izpratiKomanda(0x5e, 0x20, DatecsFP60.stringToUTFBytes(dateOt.Value.ToString("ddMMyy") + "," + dateDo.Value.ToString("ddMMyy"))), 0, DatecsFP60.izpratiKomanda(0x5e, 0x20, DatecsFP60.stringToUTFBytes(dateOt.Value.ToString("ddMMyy") + "," + dateDo.Value.ToString("ddMMyy"))).Length);
                    System.Threading.Thread.Sleep(100);
                    serPort.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonPrint2_Click(object sender, EventArgs e)
        {
            try
            {
                string date;

                if (radioMonthly.Checked)
                {
                    // SelectedIndex 2 gives "03", followed by the last two digits of the year,
                    // producing four characters. With no month selected, index -1 becomes "0" and
                    // the text is three characters. An empty year makes Substring throw into the
                    // catch.
                    date = monthNumToStr(comboMonth.SelectedIndex + 1) + comboYear.Text.Substring(2, 2);
                    loadFiscalData();
                    if (model == "Datecs FP-1000")
                    {
                        serPort.Open();
                        FiscalPrinters.DatecsFP1000 DatecsFP1000 = new FiscalPrinters.DatecsFP1000();
                        serPort.Write(DatecsFP1000.izpratiKomanda(0x5e, 0x20, DatecsFP1000.stringToUTFBytes(date)), 0, DatecsFP1000.izpratiKomanda(0x5e, 0x20, DatecsFP1000.stringToUTFBytes(date)).Length);
                        System.Threading.Thread.Sleep(100);
                        serPort.Close();
                    }
                    else if (model == "Datecs FP-60")
                    {
                        serPort.Open();
                        FiscalPrinters.DatecsFP60 DatecsFP60 = new FiscalPrinters.DatecsFP60();
                        serPort.Write(DatecsFP60.izpratiKomanda(0x5e, 0x20, DatecsFP60.stringToUTFBytes(date)), 0, DatecsFP60.izpratiKomanda(0x5e, 0x20, DatecsFP60.stringToUTFBytes(date)).Length);
                        System.Threading.Thread.Sleep(100);
                        serPort.Close();
                    }
                }
                else
                {
                    // The yearly report sends only the two-digit year.
                    date = comboYear.Text.Substring(2, 2);
                    loadFiscalData();
                    if (model == "Datecs FP-1000")
                    {
                        serPort.Open();
                        FiscalPrinters.DatecsFP1000 DatecsFP1000 = new FiscalPrinters.DatecsFP1000();
                        serPort.Write(DatecsFP1000.izpratiKomanda(0x5e, 0x20, DatecsFP1000.stringToUTFBytes(date)), 0, DatecsFP1000.izpratiKomanda(0x5e, 0x20, DatecsFP1000.stringToUTFBytes(date)).Length);
                        System.Threading.Thread.Sleep(100);
                        serPort.Close();
                    }
                    else if (model == "Datecs FP-60")
                    {
                        serPort.Open();
                        FiscalPrinters.DatecsFP60 DatecsFP60 = new FiscalPrinters.DatecsFP60();
                        serPort.Write(DatecsFP60.izpratiKomanda(0x5e, 0x20, DatecsFP60.stringToUTFBytes(date)), 0, DatecsFP60.izpratiKomanda(0x5e, 0x20, DatecsFP60.stringToUTFBytes(date)).Length);
                        System.Threading.Thread.Sleep(100);
                        serPort.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Garrimex ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only radioMonthly raises this handler, but it also fires when radioMonthly loses its
        /// check because radioYear was picked. Both branches clear the month selection so a stale
        /// month is never sent.
        /// </summary>
        private void radioMonthly_CheckedChanged(object sender, EventArgs e)
        {
            if (radioYear.Checked)
            {
                comboMonth.Enabled = false;
                comboMonth.SelectedIndex = -1;
            }

            if (radioMonthly.Checked)
            {
                comboMonth.Enabled = true;
                comboMonth.SelectedIndex = -1;
            }
        }
    }
}
