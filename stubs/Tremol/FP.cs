// A stand-in for the Tremol fiscal printer library (Tremol.FP), which can't be had here. Each call
// writes its command to the serial port given to OpenPort, in a frame like those of the project's
// own FiscalPrinters.Tremol: 02, length (20h + 3 + the data), sequence, command, the fields
// separated by ';' (text in code page 1251), the XOR of length to data as two digits (30h + each
// half), 0A. It reads no answer.
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace Tremol
{
    public enum FPPaymentType { Cash, Card }

    public enum FPChangeType { SameAsPayment }

    public class FP
    {
        private SerialPort port;
        private byte seq = 0x20;

        public void OpenPort(SerialPort port, int timeout)
        {
            this.port = port;
        }

        public void ClosePort()
        {
            port.Close();
            port = null;
        }

        /// <summary>Cash put into (a positive sum) or taken out of (a negative sum) the till.</summary>
        public void OfficialSums(int operatorNumber, string password, char type, decimal sum, string text)
        {
            send(0x3B, operatorNumber, password, type, sum, text);
        }

        public void OpenFiscalReceipt(int operatorNumber, string password, bool detailed, bool vat, bool buffered)
        {
            send(0x30, operatorNumber, password, detailed, vat, buffered);
        }

        /// <summary>One article: a negative percent is a discount.</summary>
        public void SellItem(string name, char taxGroup, decimal price, decimal quantity, decimal percent, bool percentGiven)
        {
            send(0x31, name, taxGroup, price, quantity, percent, percentGiven);
        }

        /// <summary>A sum of -1 pays what is left.</summary>
        public void Payment(FPPaymentType type, decimal sum, bool noChange, FPChangeType change)
        {
            send(0x35, (int)type, sum, noChange, (int)change);
        }

        public void CloseReceiptInCash()
        {
            send(0x36);
        }

        public void CloseFiscalReceipt()
        {
            send(0x38);
        }

        public void PaperCut()
        {
            send(0x29);
        }

        private void send(byte command, params object[] fields)
        {
            string text = string.Join(";", fields.Select(f =>
                f is decimal ? ((decimal)f).ToString("0.00", CultureInfo.InvariantCulture) :
                f is bool ? ((bool)f ? "1" : "0") : Convert.ToString(f, CultureInfo.InvariantCulture)));
            byte[] data = Encoding.GetEncoding(1251).GetBytes(text);
            byte[] body = new byte[] { (byte)(0x20 + 3 + data.Length), seq, command }.Concat(data).ToArray();
            byte check = body.Aggregate((byte)0, (x, b) => (byte)(x ^ b));
            byte[] frame = new byte[] { 0x02 }.Concat(body).Concat(new byte[] { (byte)(0x30 + check / 16), (byte)(0x30 + check % 16), 0x0A }).ToArray();
            port.Write(frame, 0, frame.Length);
            seq = (byte)(seq == 0x7F ? 0x20 : seq + 1);
        }
    }
}
