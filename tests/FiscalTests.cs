/*
 * Checks the bytes that the fiscal-printer screens send to a stub device, and the frames and
 * command files built by FiscalPrinters. For the screen tests, `printer` rewrites the config with
 * the wanted model, starts the stub with a port name and a file to record into, and waits for the
 * port to appear; `arrived` then reads what the stub recorded. The `datecs` and `tremol` helpers
 * rebuild the expected frames on their own, so each test compares whole byte sequences. Dispose
 * stops the stub and writes back the config text read in the constructor, so a model set by one
 * test never carries over to the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EvteLin.Tests
{
    // The fiscal printer: the screens reach the device stand-in on the port that
    // conf/FiscalPrinter.fennerel names; FiscalPrinters builds the frames and command files.
    public class FiscalTests : IDisposable
    {
        const string conf = "conf/FiscalPrinter.fennerel";
        /// <summary>
        /// Expected frames encode Cyrillic data in code page 1251. GetByteCount on this encoding
        /// gives the data length that goes into each frame's length byte.
        /// </summary>
        static readonly Encoding cp1251 = Encoding.GetEncoding(1251);
        /// <summary>
        /// Holds the config text as it was before any test rewrote it.
        /// </summary>
        readonly string shipped;
        readonly string received = Path.GetTempFileName();
        Process device;

        public FiscalTests()
        {
            Ui.Init();
            shipped = File.ReadAllText(conf);
        }

        public void Dispose()
        {
            // Kill is followed by WaitForExit, so the stub has really gone before its port file is
            // deleted and the next test starts another stub.
            if (device != null) { device.Kill(); device.WaitForExit(); }
            File.Delete("FiscalPrinter.tty");
            File.Delete(received);
            File.WriteAllText(conf, shipped);
            Ui.CloseAll();
        }

        // Sets the printer model and starts the device on the port that the settings name.
        void printer(string model)
        {
            // Only the word Tremol in the shipped config is replaced, so `printer("Tremol")`
            // leaves the text unchanged while other models are swapped in.
            File.WriteAllText(conf, shipped.Replace("Tremol", model));
            // The port file is deleted first, so the wait below ends only when the newly started
            // stub has created it again; the loop polls every 10 ms.
            File.Delete("FiscalPrinter.tty");
            device = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "../../../../stubs/fiscal-device/fiscal-device", "FiscalPrinter.tty " + received);
            while (!File.Exists("FiscalPrinter.tty")) Thread.Sleep(10);
        }

        byte[] arrived()
        {
            return Ui.Arrived(received);
        }

        // A Datecs frame: 01, length, sequence, command, data, 05, the sum of the bytes from the
        // length to the 05 as four hex digits (each plus 30h), 03.
        static byte[] datecs(byte seq, byte cmd, string data)
        {
            // The length byte is 20h plus the bytes from itself through the 05, which is 4 plus
            // the data length. Example: seq 20h, cmd 45h and data "0" give the body 25h 20h 45h
            // 30h 05h.
            byte[] body = new byte[] { (byte)(0x20 + 4 + cp1251.GetByteCount(data)), seq, cmd }.Concat(cp1251.GetBytes(data)).Concat(new byte[] { 5 }).ToArray();
            // For that example body the sum is 25h + 20h + 45h + 30h + 05h = BFh.
            int sum = body.Sum(b => b);
            // Shifts of 12, 8, 4 and 0 take the sum's four nibbles, highest first, so only the low
            // 16 bits reach the frame. BFh becomes 30h 30h 3Bh 3Fh.
            return new byte[] { 1 }.Concat(body).Concat(new[] { 12, 8, 4, 0 }.Select(s => (byte)(0x30 + ((sum >> s) & 0xF)))).Concat(new byte[] { 3 }).ToArray();
        }

        // A Tremol frame: 02, length, sequence, command, data, the XOR of the bytes from the length
        // to the data as two hex digits (each plus 30h), 0A.
        static byte[] tremol(byte seq, byte cmd, string data)
        {
            // The length counts the bytes from the length byte through the data, which is 3 plus
            // the data length. There is no 05 in this frame.
            byte[] body = new byte[] { (byte)(0x20 + 3 + cp1251.GetByteCount(data)), seq, cmd }.Concat(cp1251.GetBytes(data)).ToArray();
            int xor = body.Aggregate(0, (x, b) => x ^ b);
            // The XOR of bytes fits in one byte, so `/ 16` and `% 16` give its two nibbles.
            // Example: seq 22h, cmd 36h and no data give 23h ^ 22h ^ 36h = 37h, sent as 33h 37h,
            // then 0Ah.
            return new byte[] { 2 }.Concat(body).Concat(new[] { (byte)(0x30 + xor / 16), (byte)(0x30 + xor % 16), (byte)0x0A }).ToArray();
        }

        [Fact]
        public void CashPutInAndTakenOutReachesTheTremolPrinter()
        {
            printer("Tremol");
            var form = new CashInOutForm();
            form.Show();
            Ui.Find<RadioButton>(form, "radioIn").Checked = true;
            Ui.Find<TextBox>(form, "textSuma").Text = "12.50";
            // Each operation is expected to pass without any message box.
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonOK").PerformClick()));
            Ui.Find<RadioButton>(form, "radioOut").Checked = true;
            // Taking out 3 is expected in the second frame as -3.00: two decimals, with the sign
            // set by radioOut. The length, sequence and checksum bytes are left as wildcards in
            // the pattern.
            Ui.Find<TextBox>(form, "textSuma").Text = "3";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonOK").PerformClick()));

            // Official sums (3Bh, ';'), operator 1, the sum signed by the direction.
            Assert.Matches(new Regex("^\x02..;1;0000;0;12\\.50;..\n\x02..;1;0000;0;-3\\.00;..\n$", RegexOptions.Singleline), cp1251.GetString(arrived()));
        }

        [Fact]
        public void TheFiscalMemoryReportsReachTheDatecsPrinter()
        {
            printer("Datecs FP-60");
            var form = new otchetFiscMemForm();
            form.Show();
            // The first button prints a report over two picked dates. The second tab then asks for
            // a month and year, and both requests go out as command 5Eh.
            Ui.Find<DateTimePicker>(form, "dateOt").Value = new DateTime(2024, 1, 5);
            Ui.Find<DateTimePicker>(form, "dateDo").Value = new DateTime(2024, 2, 29);
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPrint").PerformClick()));
            Ui.Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
            Ui.Find<RadioButton>(form, "radioMonthly").Checked = true;
            Ui.Find<ComboBox>(form, "comboYear").SelectedItem = 2015;
            // Year 2015 with month index 2 is expected as the four digits 0315.
            Ui.Find<ComboBox>(form, "comboMonth").SelectedIndex = 2;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPrint2").PerformClick()));

            Assert.Equal(datecs(0x20, 0x5E, "050124,290224").Concat(datecs(0x20, 0x5E, "0315")), arrived());
        }

        [Fact]
        public void TheDailyReportReachesTheDatecsPrinterWithOrWithoutZeroing()
        {
            printer("Datecs FP-1000");
            var form = new IzdaiFiscOtchetForm();
            form.Show();
            // The first click uses the form's default choice, which is expected as data "0". After
            // radioX is checked, the same command carries "2".
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPrint").PerformClick()));
            Ui.Find<RadioButton>(form, "radioX").Checked = true;
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonPrint").PerformClick()));

            Assert.Equal(datecs(0x20, 0x45, "0").Concat(datecs(0x20, 0x45, "2")), arrived());
        }

        [Fact]
        public void AReceiptOfTwoArticlesIsFramedForDatecsAndWrittenForFPrint()
        {
            var datecsFP = new FiscalPrinters.DatecsFP60();
            // One receipt uses the sequences 20h to 24h in order; every call except the opening
            // one receives its sequence explicitly.
            Assert.Equal(datecs(0x20, 0x30, "1,0000,1"), datecsFP.otvoriProdajba("1", "0000", "1"));
            // A tab separates the name from the tax group, followed by the sign, the price with
            // two decimals, `*`, and the quantity with two decimals.
            Assert.Equal(datecs(0x21, 0x31, "Хляб\tБ+1.20*2.00"), datecsFP.prodaiArtikul("Хляб", "Б", "+", 1.2, 2, 0x21));
            Assert.Equal(datecs(0x22, 0x31, "Плюшено мече\tБ+15.00*1.00"), datecsFP.prodaiArtikul("Плюшено мече", "Б", "+", 15, 1, 0x22));
            Assert.Equal(datecs(0x23, 0x35, "\t"), datecsFP.platiProdajba(0x23));
            Assert.Equal(datecs(0x24, 0x38, ""), datecsFP.zatvoriProdajba(0x24));

            var fp = new FiscalPrinters.FPrint();
            string file = Path.GetTempFileName();
            // Each article becomes an S line with the price at two decimals and the quantity at
            // three, followed by one C line and one closing T line. The file is read back with
            // Encoding.Default.
            fp.prodajba(file, new[] { fp.ProdaiArtikul("Хляб", "Б", 1.2, 2, 1), fp.ProdaiArtikul("Мляко", "Б", 2.35, 1, 1, 10) }, 1);
            Assert.Equal(new[] { "S,1,______,_,__;Хляб;1.20;2.000;1;1;2;0;0;", "S,1,______,_,__;Мляко;2.35;1.000;1;1;2;0;0;", "C,1,______,_,__;1;10.00;;;;", "T,1,______,_,__;" },
                File.ReadAllLines(file, Encoding.Default));
            File.Delete(file);
        }

        [Fact]
        public void ATremolReceiptIsOpenedAndClosedWithItsChecksumAsTwoDigits()
        {
            var fp = new FiscalPrinters.Tremol();
            Assert.Equal(tremol(0x20, 0x30, "1;0000;0;1"), fp.otvoriProdajba("1", "0000", true, false));
            Assert.Equal(tremol(0x22, 0x36, ""), fp.zatvoriProdajba(0x22));
        }

        [Fact]
        public void ATremolSaleLineNamesTheArticleOnceBeforeItsTaxGroupPriceAndQuantity()
        {
            // The name appears once, followed by the tax group, the price and the quantity, joined
            // by ';' and '*'. The '+' argument does not appear in this frame's data.
            Assert.Equal(tremol(0x21, 0x31, "Хляб;Б;1.20*2.00"), new FiscalPrinters.Tremol().prodaiArtikul("Хляб", "Б", "+", 1.2, 2, 0x21));
        }

        [Fact]
        public void TheRateForASaleInAnotherCurrencyIsSavedForTheDayOfTheSale()
        {
            Db.Fresh();
            DataManip.EditRecord("insert into valuti (pk, is_del, reg_number, ime, iniciali) values (10, 0, '0R10', 'Евро', 'EUR')");
            GlobalVars.potrebiteli.UserName = "admin";
            // These globals describe the sale in progress: currencies 1 and the newly added 10,
            // the moment of the sale, and workplace 7.
            GlobalVars.prodPlasht.val1 = 1;
            GlobalVars.prodPlasht.val2 = 10;
            GlobalVars.prodPlasht.dataProd = new DateTime(2024, 3, 8, 15, 30, 0);
            GlobalVars.prodPlasht.rabMqsto = 7;
            var form = new FiscKursoveZadai();
            Assert.Empty(Ui.Messages(() => form.Show()));
            // The rate is typed with a comma as the decimal separator, yet the stored value must
            // be 1.9558.
            Ui.Find<TextBox>(form, "textProdava").Text = "1,9558";
            Assert.Empty(Ui.Messages(() => Ui.Find<Button>(form, "buttonEnter").PerformClick()));

            // A successful entry hides the form.
            Assert.False(form.Visible);
            // The row pairs currency 10 as the first currency with 1 as the second. It is matched
            // on the day of dataProd only, not its time of day, together with workplace 7 and user
            // key 1.
            Assert.Equal(1.9558, DataManip.SelectDouble("select kurs_prodava from valutni_kursove where pyrva_valuti_fk = 10 and vtora_valuti_fk = 1 and data = '08.03.2024' and broi = 1 and rab_mesta_fk = 7 and potrebiteli_fk = 1"));
        }
    }
}
