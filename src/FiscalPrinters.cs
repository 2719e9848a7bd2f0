/*
 * Builds command data for several kinds of fiscal printer, either as binary frames handed back to
 * the caller or as text lines written to a file. The Datecs and Tremol classes each keep their own
 * helpers: a character table turns text into bytes, and concatByte joins the pieces into a frame
 * with start, length, sequence, command, checksum and end bytes. A receipt is built by calling the
 * open, item and close builders in turn, and nothing here opens a port or tracks the sequence
 * byte. Eltrade and FPrint, and Daisy through inheritance, write text records to a file instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;

namespace EvteLin
{
    /// <summary>
    /// Outer container for the printer classes. Each nested class holds no fields, so an instance
    /// carries no state between calls. Each class also keeps its own private copies of the
    /// conversion and joining helpers, so a change to one copy does not reach the others.
    /// </summary>
    public class FiscalPrinters
    {
        #region
        ///<summary>
        ///Клас FiscalPrinters е колекция от класове, които съхраняват методи за работа с различни фискални устройства
        ///</summary>
        public string FilePath() 
        {
            // Returns an empty string whatever the state of the object, because the class has no
            // fields to build a path from.
            return ("");
        }

        /// <summary>
        /// Abstract and private to FiscalPrinters, so it can only be subclassed from inside the
        /// outer class. Its three fields have no access modifier and so are private, which means
        /// only members of Articuls itself could read them.
        /// </summary>
        private abstract class Articuls
        {
            string Name;
            double Quantity;
            double Price;
        }
        /// <summary>
        /// Abstract and private like Articuls. Its single method returns an empty string.
        /// </summary>
        private abstract class Methods
        {
            public string getFilePath()
            {
                return ("");
            }

        }
        #endregion
        #region Datecs FP-1000
        ///<summary>
        ///клас DatecsFP1000 - съхранява методите за работа с фискално устройство Datecs FP-1000
        ///</summary>
        public class DatecsFP1000
        {
            #region Руски
            ///<summary>
            ///Конвертира string във byte[]чрез switch, за осигуряване на коректност в превода в ascii
            ///</summary>
            public byte[] stringToUTFBytes(string str)
            {
                // Maps each character of str to exactly one byte through the switch below.
                // Printable ASCII from space to tilde keeps its own code, and Cyrillic letters get
                // values from 192 upward. Any character the switch does not list leaves a 0 in
                // that slot. For example "Аb1" becomes 192, 98, 49. An empty string gives an empty
                // array. A null str throws inside the try, so the method shows the message and
                // returns null.
                try
                {
                    int i = 0;
                    // One output byte per UTF-16 character, so byte i always lines up with
                    // character i. A freshly allocated array is zero-filled, which is what an
                    // unmatched character leaves behind.
                    byte[] result = new byte[str.Length];
                    while (i < str.Length)
                    {
                        switch (str.Substring(i, 1))
                        {
                            case " ": result[i] = 32;
                                break;
                            case "!": result[i] = 33;
                                break;
                            case "\"": result[i] = 34;
                                break;
                            case "#": result[i] = 35;
                                break;
                            case "$": result[i] = 36;
                                break;
                            case "%": result[i] = 37;
                                break;
                            case "&": result[i] = 38;
                                break;
                            case "'": result[i] = 39;
                                break;
                            case "(": result[i] = 40;
                                break;
                            case ")": result[i] = 41;
                                break;
                            case "*": result[i] = 42;
                                break;
                            case "+": result[i] = 43;
                                break;
                            case ",": result[i] = 44;
                                break;
                            case "-": result[i] = 45;
                                break;
                            case ".": result[i] = 46;
                                break;
                            case "/": result[i] = 47;
                                break;
                            case "0": result[i] = 48;
                                break;
                            case "1": result[i] = 49;
                                break;
                            case "2": result[i] = 50;
                                break;
                            case "3": result[i] = 51;
                                break;
                            case "4": result[i] = 52;
                                break;
                            case "5": result[i] = 53;
                                break;
                            case "6": result[i] = 54;
                                break;
                            case "7": result[i] = 55;
                                break;
                            case "8": result[i] = 56;
                                break;
                            case "9": result[i] = 57;
                                break;
                            case ":": result[i] = 58;
                                break;
                            case ";": result[i] = 59;
                                break;
                            case "<": result[i] = 60;
                                break;
                            case "=": result[i] = 61;
                                break;
                            case ">": result[i] = 62;
                                break;
                            case "?": result[i] = 63;
                                break;
                            case "@": result[i] = 64;
                                break;
                            case "A": result[i] = 65;
                                break;
                            case "B": result[i] = 66;
                                break;
                            case "C": result[i] = 67;
                                break;
                            case "D": result[i] = 68;
                                break;
                            case "E": result[i] = 69;
                                break;
                            case "F": result[i] = 70;
                                break;
                            case "G": result[i] = 71;
                                break;
                            case "H": result[i] = 72;
                                break;
                            case "I": result[i] = 73;
                                break;
                            case "J": result[i] = 74;
                                break;
                            case "K": result[i] = 75;
                                break;
                            case "L": result[i] = 76;
                                break;
                            case "M": result[i] = 77;
                                break;
                            case "N": result[i] = 78;
                                break;
                            case "O": result[i] = 79;
                                break;
                            case "P": result[i] = 80;
                                break;
                            case "Q": result[i] = 81;
                                break;
                            case "R": result[i] = 82;
                                break;
                            case "S": result[i] = 83;
                                break;
                            case "T": result[i] = 84;
                                break;
                            case "U": result[i] = 85;
                                break;
                            case "V": result[i] = 86;
                                break;
                            case "W": result[i] = 87;
                                break;
                            case "X": result[i] = 88;
                                break;
                            case "Y": result[i] = 89;
                                break;
                            case "Z": result[i] = 90;
                                break;
                            case "[": result[i] = 91;
                                break;
                            case "\\": result[i] = 92;
                                break;
                            case "]": result[i] = 93;
                                break;
                            case "^": result[i] = 94;
                                break;
                            case "_": result[i] = 95;
                                break;
                            case "`": result[i] = 96;
                                break;
                            case "a": result[i] = 97;
                                break;
                            case "b": result[i] = 98;
                                break;
                            case "c": result[i] = 99;
                                break;
                            case "d": result[i] = 100;
                                break;
                            case "e": result[i] = 101;
                                break;
                            case "f": result[i] = 102;
                                break;
                            case "g": result[i] = 103;
                                break;
                            case "h": result[i] = 104;
                                break;
                            case "i": result[i] = 105;
                                break;
                            case "j": result[i] = 106;
                                break;
                            case "k": result[i] = 107;
                                break;
                            case "l": result[i] = 108;
                                break;
                            case "m": result[i] = 109;
                                break;
                            case "n": result[i] = 110;
                                break;
                            case "o": result[i] = 111;
                                break;
                            case "p": result[i] = 112;
                                break;
                            case "q": result[i] = 113;
                                break;
                            case "r": result[i] = 114;
                                break;
                            case "s": result[i] = 115;
                                break;
                            case "t": result[i] = 116;
                                break;
                            case "u": result[i] = 117;
                                break;
                            case "v": result[i] = 118;
                                break;
                            case "w": result[i] = 119;
                                break;
                            case "x": result[i] = 120;
                                break;
                            case "y": result[i] = 121;
                                break;
                            case "z": result[i] = 122;
                                break;
                            case "{": result[i] = 123;
                                break;
                            case "|": result[i] = 124;
                                break;
                            case "}": result[i] = 125;
                                break;
                            case "~": result[i] = 126;
                                break;
                            case "А": result[i] = 192;
                                break;
                            case "Б": result[i] = 193;
                                break;
                            case "В": result[i] = 194;
                                break;
                            case "Г": result[i] = 195;
                                break;
                            case "Д": result[i] = 196;
                                break;
                            case "Е": result[i] = 197;
                                break;
                            case "Ж": result[i] = 198;
                                break;
                            case "З": result[i] = 199;
                                break;
                            case "И": result[i] = 200;
                                break;
                            case "Й": result[i] = 201;
                                break;
                            case "К": result[i] = 202;
                                break;
                            case "Л": result[i] = 203;
                                break;
                            case "М": result[i] = 204;
                                break;
                            case "Н": result[i] = 205;
                                break;
                            case "О": result[i] = 206;
                                break;
                            case "П": result[i] = 207;
                                break;
                            case "Р": result[i] = 208;
                                break;
                            case "С": result[i] = 209;
                                break;
                            case "Т": result[i] = 210;
                                break;
                            case "У": result[i] = 211;
                                break;
                            case "Ф": result[i] = 212;
                                break;
                            case "Х": result[i] = 213;
                                break;
                            case "Ц": result[i] = 214;
                                break;
                            case "Ч": result[i] = 215;
                                break;
                            case "Ш": result[i] = 216;
                                break;
                            case "Щ": result[i] = 217;
                                break;
                            case "Ъ": result[i] = 218;
                                break;
                            case "Ю": result[i] = 222;
                                break;
                            case "Я": result[i] = 223;
                                break;
                            case "а": result[i] = 224;
                                break;
                            case "б": result[i] = 225;
                                break;
                            case "в": result[i] = 226;
                                break;
                            case "г": result[i] = 227;
                                break;
                            case "д": result[i] = 228;
                                break;
                            case "е": result[i] = 229;
                                break;
                            case "ж": result[i] = 230;
                                break;
                            case "з": result[i] = 231;
                                break;
                            case "и": result[i] = 232;
                                break;
                            case "й": result[i] = 233;
                                break;
                            case "к": result[i] = 234;
                                break;
                            case "л": result[i] = 235;
                                break;
                            case "м": result[i] = 236;
                                break;
                            case "н": result[i] = 237;
                                break;
                            case "о": result[i] = 238;
                                break;
                            case "п": result[i] = 239;
                                break;
                            case "р": result[i] = 240;
                                break;
                            case "с": result[i] = 241;
                                break;
                            case "т": result[i] = 242;
                                break;
                            case "у": result[i] = 243;
                                break;
                            case "ф": result[i] = 244;
                                break;
                            case "х": result[i] = 245;
                                break;
                            case "ц": result[i] = 246;
                                break;
                            case "ч": result[i] = 247;
                                break;
                            case "ш": result[i] = 248;
                                break;
                            case "щ": result[i] = 249;
                                break;
                            case "ъ": result[i] = 250;
                                break;
                            case "ь": result[i] = 252;
                                break;
                            case "ю": result[i] = 254;
                                break;
                            case "я": result[i] = 255;
                                break;
                            // An unmatched character, such as a tab or line feed inside the text,
                            // stays 0 rather than keeping its code. This is why the builders below
                            // add separators such as 9 and 10 as raw bytes through concatByte
                            // instead of putting them into strings.
                            default:
                                break;
                        }
                        i++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    // A null result flows on into concatByte in the calling builder. There it
                    // throws again, so that builder also reports an error and returns null.
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            #endregion

            ///<summary>
            ///Конвертира double във string с коректни знаци, за запетаята във форматите на програма ES
            ///</summary>
            private string doubleToMoney(double money, int zap) 
            {
                // Formats money as text with a dot as the decimal mark and zap digits after it.
                // Extra digits are cut off, not rounded.
                try
                {
                    // Convert.ToString uses the current culture, so 1.5 may come out as "1,5". The
                    // Replace turns any comma into a dot, so the later steps only ever look for
                    // '.'.
                    string result = Convert.ToString(money);
                    result = result.Replace(',', '.');
                   
                    if (result.Contains(".")) 
                    {
                        // Counts the digits after the last dot. If there are more than zap,
                        // everything past zap digits is removed. For "3.14159" with zap 2 the dot
                        // is at index 1, so Remove(4) leaves "3.14"; likewise 2.999 gives "2.99".
                        if (result.Length - (result.LastIndexOf('.') + 1) > zap)
                            result = result.Remove(result.LastIndexOf('.') + zap + 1);
                        else if (result.Length - (result.LastIndexOf('.') + 1) < zap)
                        {
                            // Pads a short fraction. For "1.5" with zap 2 the loop runs once,
                            // giving "1.50", which is the form the item builders send for price
                            // and quantity.
                            for (int i = 1; i < zap; i++)
                                result += "0";

                        }

                    }
                    else 
                    {
                        // A whole number has no dot, so one is added followed by zap zeros. For 5
                        // with zap 2 the result is "5.00". With zap 0 the result would be "5."
                        // with nothing after the dot.
                        result += '.';
                        for (int i = 0; i < zap; i++) 
                        { 
                            result += "0";
                        }
                    
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    // Shows the exception text in an error box. Returning null then makes
                    // stringToUTFBytes throw on its Length in the item builder, which in turn
                    // reports and returns null.
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (null);
                }
            }

            #region Конкатиниране на byte(s)
            /// <summary>
            /// Returns a new array holding all of masiv1 followed by all of masiv2. Neither input
            /// is changed. If either input is null, the Length access throws, the error is shown
            /// and null is returned.
            /// </summary>
            private byte[] concatByte(byte[] masiv1, byte[] masiv2)
            {
                try
                {
                    byte[] result = new byte[masiv1.Length + masiv2.Length];
                    int j = 0;
                    for (int i = 0; i < masiv1.Length; i++)
                    {
                        result[j] = masiv1[i];
                        j++;
                    }
                    for (int i = 0; i < masiv2.Length; i++)
                    {
                        result[j] = masiv2[i];
                        j++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            /// <summary>
            /// Appends one byte after an array. The builders use this to end a text field with 9 or
            /// 10, and to put the end byte after the checksum.
            /// </summary>
            private byte[] concatByte(byte[] masiv1, byte masiv2)
            {
                try
                {
                    byte[] result = new byte[masiv1.Length + 1];
                    int j = 0;
                    for (int i = 0; i < masiv1.Length; i++)
                    {
                        result[j] = masiv1[i];
                        j++;
                    }
                    result[j] = masiv2;
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            /// <summary>
            /// Puts one byte in front of an array. Nesting these calls is how the start, length,
            /// sequence and command bytes end up ahead of the data.
            /// </summary>
            private byte[] concatByte(byte masiv1, byte[] masiv2)
            {
                try
                {
                    byte[] result = new byte[1 + masiv2.Length];
                    int j = 0;
                    result[j] = masiv1;
                    j++;
                    for (int i = 0; i < masiv2.Length; i++)
                    {
                        result[j] = masiv2[i];
                        j++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }
            /// <summary>
            /// Pairs two bytes into a new two-element array. It has no try block because nothing in
            /// it can throw.
            /// </summary>
            private byte[] concatByte(byte masiv1, byte masiv2)
            {
                byte[] result = { masiv1, masiv2 };

                return result;
            }
            #endregion
     

            /// <summary>
            /// Returns a copy of the bytes before the first zero. For {65, 66, 0, 67} the result is
            /// {65, 66}. If the first byte is zero, the result is an empty array. If there is no
            /// zero at all, the scan indexes past the end, the IndexOutOfRangeException is caught,
            /// a message is shown and null is returned.
            /// </summary>
            public byte[] getNotZero(byte[] masiv) 
            { 
                try
                {
                    int size = 0;

                    while (masiv[size] != 00) 
                    { 
                        size++;
                    }

                    byte[] result = new byte[size];

                    for (int i = 0; i < size; i++)
                    {
                        result[i] = masiv[i];
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            
            }

            ///<summary>
            ///Калкулира bcc-то за команда
            ///</summary>
            public byte[] calculateBCC(byte[] masiv)
            {
                // Adds every byte into a 16-bit sum and writes that sum as four characters, most
                // significant nibble first, each nibble plus 48. For a sum of 0x012A the bytes are
                // 48, 49, 50, 58, so nibbles 10 to 15 come out as 58 to 63 and not as the letters
                // A to F.
                try
                {
                    byte[] BCC = new byte[4];
                    // A ushort wraps at 65536, so only the low 16 bits of the sum reach the four
                    // output characters however long the input is.
                    ushort calculatebcc = 0;

                    foreach (byte @sbyte in masiv)
                    {
                        calculatebcc += @sbyte;

                    }

                    // The low nibble goes last. The masks and divisors shift each higher nibble
                    // down to the range 0 to 15 before 48 is added.
                    BCC[3] = (byte)((calculatebcc) % 16 + 48);
                    BCC[2] = (byte)((calculatebcc & 0x00F0) / 16 + 48);
                    BCC[1] = (byte)((calculatebcc & 0x0F00) / 256 + 48);
                    BCC[0] = (byte)((calculatebcc & 0xF000) / 4096 + 48);

                    return (BCC);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпраща команда към принтера, с данни
            ///</summary>
            public byte[] izpratiKomanda(byte komanda, byte SEQ, byte[] data)
            {
                // Wraps data in the frame STX(1), LEN, SEQ, CMD, data, 5, four checksum bytes,
                // ETX(3). The frame is always data.Length + 10 bytes long. The result is only
                // returned, so the caller is responsible for sending it and choosing SEQ.
                try
                {
                    byte[] result;
                    byte STX = 1;
                    byte LEN;
                    byte i_SEQ;
                    byte i_CMD;
                    byte[] i_DATA = new byte[data.Length];
                    byte i_PreBCC = 5;
                    byte[] i_BCC = new byte[4];
                    byte i_ETX = 3;

                    i_CMD = komanda;
                    i_DATA = data;
                    // LEN is 32 plus 4 plus the data length; the 4 equals the count of the LEN,
                    // SEQ, CMD and 5 bytes around the data. For 10 data bytes LEN is 46.
                    // Convert.ToByte throws OverflowException for data longer than 255 bytes,
                    // which is caught and gives null.
                    LEN = (byte)(32 + 4 + (Convert.ToByte(i_DATA.Length)));
                    i_SEQ = SEQ;
                    

                    // The checksum covers LEN through the 5 byte and leaves out STX, the checksum
                    // itself and ETX. It has to be computed before the final frame is assembled,
                    // because its four bytes sit inside that frame.
                    i_BCC = calculateBCC(concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, concatByte(data, i_PreBCC)))));


                    // The nesting builds from the inside out: checksum plus ETX first, then the 5
                    // byte, data, CMD, SEQ, LEN and STX are placed in front in turn. Each level
                    // allocates a new array, so the cost grows with the data length times the
                    // nesting depth.
                    result = concatByte(STX,concatByte(LEN,concatByte(i_SEQ, concatByte(i_CMD,concatByte(data,concatByte(i_PreBCC,concatByte(i_BCC,i_ETX)))))));
                    

                    return result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпраща команда към принтера, без данни
            ///</summary>
            public byte[] izpratiKomanda(byte komanda, byte SEQ)
            {
                // Same frame without data bytes, always 10 bytes long. For command 56 with SEQ
                // 0x20, LEN is 36, the checksum sum is 36+32+56+5 = 129 = 0x0081, which gives 48,
                // 48, 56, 49. The frame is then 1, 36, 32, 56, 5, 48, 48, 56, 49, 3.
                try
                {
                    byte[] result;
                    byte STX = 1;
                    byte LEN;
                    byte i_SEQ;
                    byte i_CMD;
                    byte i_PreBCC = 5;
                    byte[] i_BCC = new byte[4];
                    byte i_ETX = 3;

                    i_CMD = komanda;
                    // With no data, LEN is fixed at 36. The 4 again counts the LEN, SEQ, CMD and 5
                    // bytes.
                    LEN = 32 + 4;
                    i_SEQ = SEQ;

                    i_BCC = calculateBCC(concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, i_PreBCC))));

                    result = concatByte(STX, concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, concatByte(i_PreBCC, concatByte(i_BCC, i_ETX))))));


                    return result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпълнява команда за отваряне на касов бон
            ///command == 48
            ///</summary>
            public byte[] otvoriProdajba(string nomerOperator, string parolaOperator, string rabotnoMqsto)
            {
                // Builds the data "operator,password,place" with commas (44) between the fields
                // and sends it as command 48. For "1", "0000" and "1" the data is the eight bytes
                // of "1,0000,1".
                try
                {
                    byte command = 48;

                    // The buffer holds one byte per character plus two commas, so for the example
                    // above it is 1+4+1+2 = 8. The inputs are expected to be ASCII, because
                    // position i of each string is read as UTF-8 byte i.
                    int size = parolaOperator.Length + 2 + nomerOperator.Length + rabotnoMqsto.Length;
                    byte[] data = new byte[size];

                    int d = 0;

                    for (int i = 0; i < nomerOperator.Length; i++)
                    {
                        // GetBytes re-encodes the whole string on every pass. The ToString and
                        // byte.Parse round trip gives back the same byte value, so the effect is
                        // copying UTF-8 byte i into the buffer.
                        data[d] = byte.Parse(Encoding.UTF8.GetBytes(nomerOperator)[i].ToString());
                        d++;
                    }
                    // A comma separates the operator number from the password, and a second comma
                    // below separates the password from the place.
                    data[d] = 44;
                    d++;
                    for (int i = 0; i < parolaOperator.Length; i++)
                    {
                        data[d] = byte.Parse(Encoding.UTF8.GetBytes(parolaOperator)[i].ToString());
                        d++;
                    }
                    data[d] = 44;
                    d++;
                    for (int i = 0; i < rabotnoMqsto.Length; i++)
                    {
                        data[d] = byte.Parse(Encoding.UTF8.GetBytes(rabotnoMqsto)[i].ToString());
                        d++;
                    }

                    // The open command always uses sequence 0x20. The item, payment and close
                    // builders take seq from the caller instead.
                    return izpratiKomanda(command, (byte)0x20, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                
            }

            ///<summary>
            ///Изпълнява команда за продаж на артикул
            ///command == 49
            ///</summary>
            public byte[] prodaiArtikul(string text, string vidDanyk, string znak, double cena, double kolich, byte seq)
            {
                // Builds the item data: the text, byte 9, then the vidDanyk and znak strings with
                // no separator, the price, "*" and the quantity. For text "MILK", price 1.5 and
                // quantity 2, the data is M, I, L, K, 9, the vidDanyk and znak bytes, then
                // "1.50*2.00". The result is sent as command 49 with the caller's seq.
                try
                {
                    byte command = 49;
                    byte[] data = new byte[1000];

                    // Text over 36 characters is split into two lines joined by byte 10. The
                    // second part takes at most 36 characters, so for an 80-character text,
                    // characters 36 to 71 are sent and anything beyond 72 characters is not sent.
                    if (text.Length > 36)
                    {
                        string text1 = text.Substring(0, 36);
                        string text2 = text.Substring(36, Math.Min(36, text.Length - 36));
                        data = stringToUTFBytes(text1);
                        data = concatByte(data, (byte)10);
                        data = concatByte(data, stringToUTFBytes(text2));
                        // Byte 9 ends the text field in both branches, so vidDanyk always follows
                        // directly after it.
                        data = concatByte(data, (byte)9);
                    }
                    else 
                    {
                        data = stringToUTFBytes(text);
                        data = concatByte(data, (byte)9);
                    }

                    data = concatByte(data, stringToUTFBytes(vidDanyk));
                    data = concatByte(data, stringToUTFBytes(znak));
                    // Price and quantity both use two decimals, so a quantity of 1.255 becomes
                    // "1.25" by truncation, not rounding.
                    data = concatByte(data, stringToUTFBytes(doubleToMoney(cena, 2)));
                    data = concatByte(data, stringToUTFBytes("*"));
                    data = concatByte(data, stringToUTFBytes(doubleToMoney(kolich, 2)));
                  
                    // The frame length byte must stay within one byte. With two 36-character lines
                    // plus the fields, the data stays well under the 255-byte limit checked in
                    // izpratiKomanda.
                    return izpratiKomanda(command,seq,data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпълнява команда за плащане във фискално устройство, работи само за изцяло бездотчетно плащане!!!
            ///command == 53
            ///</summary>
            public byte[] platiProdajba(byte seq)
            {
                // Sends command 53 with data consisting of the single byte 9, so the frame carries
                // no payment type or amount and its LEN is 37.
                try
                {
                    byte command = 53;
                    byte[] data = new byte[1];

                    data[0] = 9;

                    return izpratiKomanda(command, seq,data); ;
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпълнява команда за затваряне на касов бон
            ///command == 56
            ///</summary>
            public byte[] zatvoriProdajba(byte seq) 
            {
                // Sends command 56 through the no-data overload, giving the fixed 10-byte frame
                // shown in the example for izpratiKomanda without data.
                try
                {
                    byte command = 56;
                    
                    return izpratiKomanda(command, seq);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
           
        }
        #endregion
        #region Datecs FP-60
        /// <summary>
        /// Same frame layout, additive checksum and command numbers as DatecsFP1000, with its own
        /// copies of every helper. The only difference is how prodaiArtikul splits a long item
        /// text.
        /// </summary>
        public class DatecsFP60
        { 
            public byte[] stringToUTFBytes(string str)
            {
                // Same character table as DatecsFP1000.stringToUTFBytes: ASCII keeps its code,
                // Cyrillic letters map from 192 upward, unlisted characters stay 0, and null input
                // gives a message and null.
                try
                {
                    int i = 0;
                    byte[] result = new byte[str.Length];
                    while (i < str.Length)
                    {
                        switch (str.Substring(i, 1))
                        {
                            case " ": result[i] = 32;
                                break;
                            case "!": result[i] = 33;
                                break;
                            case "\"": result[i] = 34;
                                break;
                            case "#": result[i] = 35;
                                break;
                            case "$": result[i] = 36;
                                break;
                            case "%": result[i] = 37;
                                break;
                            case "&": result[i] = 38;
                                break;
                            case "'": result[i] = 39;
                                break;
                            case "(": result[i] = 40;
                                break;
                            case ")": result[i] = 41;
                                break;
                            case "*": result[i] = 42;
                                break;
                            case "+": result[i] = 43;
                                break;
                            case ",": result[i] = 44;
                                break;
                            case "-": result[i] = 45;
                                break;
                            case ".": result[i] = 46;
                                break;
                            case "/": result[i] = 47;
                                break;
                            case "0": result[i] = 48;
                                break;
                            case "1": result[i] = 49;
                                break;
                            case "2": result[i] = 50;
                                break;
                            case "3": result[i] = 51;
                                break;
                            case "4": result[i] = 52;
                                break;
                            case "5": result[i] = 53;
                                break;
                            case "6": result[i] = 54;
                                break;
                            case "7": result[i] = 55;
                                break;
                            case "8": result[i] = 56;
                                break;
                            case "9": result[i] = 57;
                                break;
                            case ":": result[i] = 58;
                                break;
                            case ";": result[i] = 59;
                                break;
                            case "<": result[i] = 60;
                                break;
                            case "=": result[i] = 61;
                                break;
                            case ">": result[i] = 62;
                                break;
                            case "?": result[i] = 63;
                                break;
                            case "@": result[i] = 64;
                                break;
                            case "A": result[i] = 65;
                                break;
                            case "B": result[i] = 66;
                                break;
                            case "C": result[i] = 67;
                                break;
                            case "D": result[i] = 68;
                                break;
                            case "E": result[i] = 69;
                                break;
                            case "F": result[i] = 70;
                                break;
                            case "G": result[i] = 71;
                                break;
                            case "H": result[i] = 72;
                                break;
                            case "I": result[i] = 73;
                                break;
                            case "J": result[i] = 74;
                                break;
                            case "K": result[i] = 75;
                                break;
                            case "L": result[i] = 76;
                                break;
                            case "M": result[i] = 77;
                                break;
                            case "N": result[i] = 78;
                                break;
                            case "O": result[i] = 79;
                                break;
                            case "P": result[i] = 80;
                                break;
                            case "Q": result[i] = 81;
                                break;
                            case "R": result[i] = 82;
                                break;
                            case "S": result[i] = 83;
                                break;
                            case "T": result[i] = 84;
                                break;
                            case "U": result[i] = 85;
                                break;
                            case "V": result[i] = 86;
                                break;
                            case "W": result[i] = 87;
                                break;
                            case "X": result[i] = 88;
                                break;
                            case "Y": result[i] = 89;
                                break;
                            case "Z": result[i] = 90;
                                break;
                            case "[": result[i] = 91;
                                break;
                            case "\\": result[i] = 92;
                                break;
                            case "]": result[i] = 93;
                                break;
                            case "^": result[i] = 94;
                                break;
                            case "_": result[i] = 95;
                                break;
                            case "`": result[i] = 96;
                                break;
                            case "a": result[i] = 97;
                                break;
                            case "b": result[i] = 98;
                                break;
                            case "c": result[i] = 99;
                                break;
                            case "d": result[i] = 100;
                                break;
                            case "e": result[i] = 101;
                                break;
                            case "f": result[i] = 102;
                                break;
                            case "g": result[i] = 103;
                                break;
                            case "h": result[i] = 104;
                                break;
                            case "i": result[i] = 105;
                                break;
                            case "j": result[i] = 106;
                                break;
                            case "k": result[i] = 107;
                                break;
                            case "l": result[i] = 108;
                                break;
                            case "m": result[i] = 109;
                                break;
                            case "n": result[i] = 110;
                                break;
                            case "o": result[i] = 111;
                                break;
                            case "p": result[i] = 112;
                                break;
                            case "q": result[i] = 113;
                                break;
                            case "r": result[i] = 114;
                                break;
                            case "s": result[i] = 115;
                                break;
                            case "t": result[i] = 116;
                                break;
                            case "u": result[i] = 117;
                                break;
                            case "v": result[i] = 118;
                                break;
                            case "w": result[i] = 119;
                                break;
                            case "x": result[i] = 120;
                                break;
                            case "y": result[i] = 121;
                                break;
                            case "z": result[i] = 122;
                                break;
                            case "{": result[i] = 123;
                                break;
                            case "|": result[i] = 124;
                                break;
                            case "}": result[i] = 125;
                                break;
                            case "~": result[i] = 126;
                                break;
                            case "А": result[i] = 192;
                                break;
                            case "Б": result[i] = 193;
                                break;
                            case "В": result[i] = 194;
                                break;
                            case "Г": result[i] = 195;
                                break;
                            case "Д": result[i] = 196;
                                break;
                            case "Е": result[i] = 197;
                                break;
                            case "Ж": result[i] = 198;
                                break;
                            case "З": result[i] = 199;
                                break;
                            case "И": result[i] = 200;
                                break;
                            case "Й": result[i] = 201;
                                break;
                            case "К": result[i] = 202;
                                break;
                            case "Л": result[i] = 203;
                                break;
                            case "М": result[i] = 204;
                                break;
                            case "Н": result[i] = 205;
                                break;
                            case "О": result[i] = 206;
                                break;
                            case "П": result[i] = 207;
                                break;
                            case "Р": result[i] = 208;
                                break;
                            case "С": result[i] = 209;
                                break;
                            case "Т": result[i] = 210;
                                break;
                            case "У": result[i] = 211;
                                break;
                            case "Ф": result[i] = 212;
                                break;
                            case "Х": result[i] = 213;
                                break;
                            case "Ц": result[i] = 214;
                                break;
                            case "Ч": result[i] = 215;
                                break;
                            case "Ш": result[i] = 216;
                                break;
                            case "Щ": result[i] = 217;
                                break;
                            case "Ъ": result[i] = 218;
                                break;
                            case "Ю": result[i] = 222;
                                break;
                            case "Я": result[i] = 223;
                                break;
                            case "а": result[i] = 224;
                                break;
                            case "б": result[i] = 225;
                                break;
                            case "в": result[i] = 226;
                                break;
                            case "г": result[i] = 227;
                                break;
                            case "д": result[i] = 228;
                                break;
                            case "е": result[i] = 229;
                                break;
                            case "ж": result[i] = 230;
                                break;
                            case "з": result[i] = 231;
                                break;
                            case "и": result[i] = 232;
                                break;
                            case "й": result[i] = 233;
                                break;
                            case "к": result[i] = 234;
                                break;
                            case "л": result[i] = 235;
                                break;
                            case "м": result[i] = 236;
                                break;
                            case "н": result[i] = 237;
                                break;
                            case "о": result[i] = 238;
                                break;
                            case "п": result[i] = 239;
                                break;
                            case "р": result[i] = 240;
                                break;
                            case "с": result[i] = 241;
                                break;
                            case "т": result[i] = 242;
                                break;
                            case "у": result[i] = 243;
                                break;
                            case "ф": result[i] = 244;
                                break;
                            case "х": result[i] = 245;
                                break;
                            case "ц": result[i] = 246;
                                break;
                            case "ч": result[i] = 247;
                                break;
                            case "ш": result[i] = 248;
                                break;
                            case "щ": result[i] = 249;
                                break;
                            case "ъ": result[i] = 250;
                                break;
                            case "ь": result[i] = 252;
                                break;
                            case "ю": result[i] = 254;
                                break;
                            case "я": result[i] = 255;
                                break;
                            default:
                                break;
                        }
                        i++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            /// <summary>
            /// Same formatting as the DatecsFP1000 copy: a comma is turned into a dot and extra
            /// decimals are cut off, so 2.999 with zap 2 gives "2.99" and 5 gives "5.00".
            /// </summary>
            private string doubleToMoney(double money, int zap) 
            {
                try
                {
                    string result = Convert.ToString(money);
                    result = result.Replace(',', '.');

                    if (result.Contains("."))
                    {
                        if (result.Length - (result.LastIndexOf('.') + 1) > zap)
                            result = result.Remove(result.LastIndexOf('.') + zap + 1);
                        else if (result.Length - (result.LastIndexOf('.') + 1) < zap)
                        {
                            for (int i = 1; i < zap; i++)
                                result += "0";

                        }

                    }
                    else
                    {
                        result += '.';
                        for (int i = 0; i < zap; i++)
                        {
                            result += "0";
                        }

                    }

                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (null);
                }
            }

            #region Конкатиниране на byte(s)
            /// <summary>
            /// Returns masiv1 followed by masiv2 in a new array. A null input is reported and gives
            /// null.
            /// </summary>
            private byte[] concatByte(byte[] masiv1, byte[] masiv2)
            {
                try
                {
                    byte[] result = new byte[masiv1.Length + masiv2.Length];
                    int j = 0;
                    for (int i = 0; i < masiv1.Length; i++)
                    {
                        result[j] = masiv1[i];
                        j++;
                    }
                    for (int i = 0; i < masiv2.Length; i++)
                    {
                        result[j] = masiv2[i];
                        j++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            /// <summary>
            /// Appends a single byte, which is used for the 9 and 10 separators and for the end
            /// byte.
            /// </summary>
            private byte[] concatByte(byte[] masiv1, byte masiv2)
            {
                try
                {
                    byte[] result = new byte[masiv1.Length + 1];
                    int j = 0;
                    for (int i = 0; i < masiv1.Length; i++)
                    {
                        result[j] = masiv1[i];
                        j++;
                    }
                    result[j] = masiv2;
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            /// <summary>
            /// Prepends a single byte. This is how the header bytes are stacked in front of the
            /// data.
            /// </summary>
            private byte[] concatByte(byte masiv1, byte[] masiv2)
            {
                try
                {
                    byte[] result = new byte[1 + masiv2.Length];
                    int j = 0;
                    result[j] = masiv1;
                    j++;
                    for (int i = 0; i < masiv2.Length; i++)
                    {
                        result[j] = masiv2[i];
                        j++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }
            /// <summary>
            /// Two bytes joined into a new array. There is no try block because nothing here can
            /// throw.
            /// </summary>
            private byte[] concatByte(byte masiv1, byte masiv2)
            {
                byte[] result = { masiv1, masiv2 };

                return result;
            }
            #endregion

            /// <summary>
            /// Copies the bytes before the first zero. An input with no zero byte runs past the
            /// end, and the caught exception gives a message and null.
            /// </summary>
            public byte[] getNotZero(byte[] masiv)
            {
                try
                {
                    int size = 0;

                    while (masiv[size] != 00)
                    {
                        size++;
                    }

                    byte[] result = new byte[size];

                    for (int i = 0; i < size; i++)
                    {
                        result[i] = masiv[i];
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }

            /// <summary>
            /// Sums the bytes into a ushort that wraps at 65536, then writes four nibble
            /// characters, high first, each 48 plus the nibble, so the characters range from 48 to
            /// 63.
            /// </summary>
            public byte[] calculateBCC(byte[] masiv)
            {
                try
                {
                    byte[] BCC = new byte[4];
                    ushort calculatebcc = 0;

                    foreach (byte @sbyte in masiv)
                    {
                        calculatebcc += @sbyte;

                    }

                    BCC[3] = (byte)((calculatebcc) % 16 + 48);
                    BCC[2] = (byte)((calculatebcc & 0x00F0) / 16 + 48);
                    BCC[1] = (byte)((calculatebcc & 0x0F00) / 256 + 48);
                    BCC[0] = (byte)((calculatebcc & 0xF000) / 4096 + 48);

                    return (BCC);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            /// <summary>
            /// Frame STX(1), LEN, SEQ, CMD, data, 5, checksum(4), ETX(3), with LEN = 36 + data
            /// length. Data longer than 255 bytes makes Convert.ToByte throw, which gives a message
            /// and null.
            /// </summary>
            public byte[] izpratiKomanda(byte komanda, byte SEQ, byte[] data)
            {
                try
                {
                    byte[] result;
                    byte STX = 1;
                    byte LEN;
                    byte i_SEQ;
                    byte i_CMD;
                    byte[] i_DATA = new byte[data.Length];
                    byte i_PreBCC = 5;
                    byte[] i_BCC = new byte[4];
                    byte i_ETX = 3;

                    i_CMD = komanda;
                    i_DATA = data;
                    LEN = (byte)(32 + 4 + (Convert.ToByte(i_DATA.Length)));
                    i_SEQ = SEQ;


                    // The checksum covers LEN through the 5 byte. STX, the checksum itself and ETX
                    // stay outside the sum.
                    i_BCC = calculateBCC(concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, concatByte(data, i_PreBCC)))));


                    result = concatByte(STX, concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, concatByte(data, concatByte(i_PreBCC, concatByte(i_BCC, i_ETX)))))));


                    return result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            /// <summary>
            /// Ten-byte frame without data and with LEN fixed at 36. For command 56 and SEQ 0x20 it
            /// is 1, 36, 32, 56, 5, 48, 48, 56, 49, 3.
            /// </summary>
            public byte[] izpratiKomanda(byte komanda, byte SEQ)
            {
                try
                {
                    byte[] result;
                    byte STX = 1;
                    byte LEN;
                    byte i_SEQ;
                    byte i_CMD;
                    byte i_PreBCC = 5;
                    byte[] i_BCC = new byte[4];
                    byte i_ETX = 3;

                    i_CMD = komanda;
                    LEN = 32 + 4;
                    i_SEQ = SEQ;

                    i_BCC = calculateBCC(concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, i_PreBCC))));

                    result = concatByte(STX, concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, concatByte(i_PreBCC, concatByte(i_BCC, i_ETX))))));


                    return result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            /// <summary>
            /// Command 48 with "operator,password,place" and a fixed sequence of 0x20. Each string
            /// must be ASCII so that its character count matches its UTF-8 byte count in the sized
            /// buffer.
            /// </summary>
            public byte[] otvoriProdajba(string nomerOperator, string parolaOperator, string rabotnoMqsto)
            {
                try
                {
                    byte command = 48;

                    int size = parolaOperator.Length + 2 + nomerOperator.Length + rabotnoMqsto.Length;
                    byte[] data = new byte[size];

                    int d = 0;

                    for (int i = 0; i < nomerOperator.Length; i++)
                    {
                        data[d] = byte.Parse(Encoding.UTF8.GetBytes(nomerOperator)[i].ToString());
                        d++;
                    }
                    data[d] = 44;
                    d++;
                    for (int i = 0; i < parolaOperator.Length; i++)
                    {
                        data[d] = byte.Parse(Encoding.UTF8.GetBytes(parolaOperator)[i].ToString());
                        d++;
                    }
                    data[d] = 44;
                    d++;
                    for (int i = 0; i < rabotnoMqsto.Length; i++)
                    {
                        data[d] = byte.Parse(Encoding.UTF8.GetBytes(rabotnoMqsto)[i].ToString());
                        d++;
                    }

                    return izpratiKomanda(command, (byte)0x20, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }

            /// <summary>
            /// Item data for command 49: text, 9, vidDanyk, znak, price with two decimals, "*", and
            /// quantity with two decimals.
            /// </summary>
            public byte[] prodaiArtikul(string text, string vidDanyk, string znak, double cena, double kolich, byte seq)
            {
                try
                {
                    byte command = 49;
                    byte[] data = new byte[1000];

                    if (text.Length > 36)
                    {
                        string text1 = text.Substring(0, 36);
                        // Unlike DatecsFP1000, the second part takes everything after the first 36
                        // characters. A 50-character text becomes 36 and 14 characters, and an
                        // 80-character text puts all 44 remaining characters on the second line,
                        // so the frame grows with the text.
                        string text2 = text.Substring(36, text.Length-36);
                        data = stringToUTFBytes(text1);
                        data = concatByte(data, (byte)10);
                        data = concatByte(data, stringToUTFBytes(text2));
                        data = concatByte(data, (byte)9);
                    }
                    else
                    {
                        data = stringToUTFBytes(text);
                        data = concatByte(data, (byte)9);
                    }

                    data = concatByte(data, stringToUTFBytes(vidDanyk));
                    data = concatByte(data, stringToUTFBytes(znak));
                    data = concatByte(data, stringToUTFBytes(doubleToMoney(cena, 2)));
                    data = concatByte(data, stringToUTFBytes("*"));
                    data = concatByte(data, stringToUTFBytes(doubleToMoney(kolich, 2)));

                    return izpratiKomanda(command, seq, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            /// <summary>
            /// Command 53 with the single data byte 9 and the caller's seq, giving LEN 37.
            /// </summary>
            public byte[] platiProdajba(byte seq)
            {
                try
                {
                    byte command = 53;
                    byte[] data = new byte[1];

                    data[0] = 9;

                    return izpratiKomanda(command, seq, data); ;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            /// <summary>
            /// Command 56 with no data and the caller's seq.
            /// </summary>
            public byte[] zatvoriProdajba(byte seq)
            {
                try
                {
                    byte command = 56;

                    return izpratiKomanda(command, seq);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
        }
        #endregion
        #region Tremol 528 - 537
        /// <summary>
        /// Tremol frames differ from the Datecs ones: they run 0x02, LEN, SEQ, CMD, data, two
        /// checksum bytes, 0x0A. The checksum is an XOR instead of a sum, and data fields are
        /// separated by ';' instead of commas and tabs.
        /// </summary>
        public class Tremol
        {
            #region Руски
            ///<summary>
            ///Конвертира string във byte[]чрез switch, за осигуряване на коректност в превода в ascii
            ///</summary>
            public byte[] stringToUTFBytes(string str)
            {
                // Same character table as the Datecs classes. Each character becomes one byte,
                // unlisted characters stay 0, and a null input gives a message and null.
                try
                {
                    int i = 0;
                    byte[] result = new byte[str.Length];
                    while (i < str.Length)
                    {
                        switch (str.Substring(i, 1))
                        {
                            case " ": result[i] = 32;
                                break;
                            case "!": result[i] = 33;
                                break;
                            case "\"": result[i] = 34;
                                break;
                            case "#": result[i] = 35;
                                break;
                            case "$": result[i] = 36;
                                break;
                            case "%": result[i] = 37;
                                break;
                            case "&": result[i] = 38;
                                break;
                            case "'": result[i] = 39;
                                break;
                            case "(": result[i] = 40;
                                break;
                            case ")": result[i] = 41;
                                break;
                            case "*": result[i] = 42;
                                break;
                            case "+": result[i] = 43;
                                break;
                            case ",": result[i] = 44;
                                break;
                            case "-": result[i] = 45;
                                break;
                            case ".": result[i] = 46;
                                break;
                            case "/": result[i] = 47;
                                break;
                            case "0": result[i] = 48;
                                break;
                            case "1": result[i] = 49;
                                break;
                            case "2": result[i] = 50;
                                break;
                            case "3": result[i] = 51;
                                break;
                            case "4": result[i] = 52;
                                break;
                            case "5": result[i] = 53;
                                break;
                            case "6": result[i] = 54;
                                break;
                            case "7": result[i] = 55;
                                break;
                            case "8": result[i] = 56;
                                break;
                            case "9": result[i] = 57;
                                break;
                            case ":": result[i] = 58;
                                break;
                            case ";": result[i] = 59;
                                break;
                            case "<": result[i] = 60;
                                break;
                            case "=": result[i] = 61;
                                break;
                            case ">": result[i] = 62;
                                break;
                            case "?": result[i] = 63;
                                break;
                            case "@": result[i] = 64;
                                break;
                            case "A": result[i] = 65;
                                break;
                            case "B": result[i] = 66;
                                break;
                            case "C": result[i] = 67;
                                break;
                            case "D": result[i] = 68;
                                break;
                            case "E": result[i] = 69;
                                break;
                            case "F": result[i] = 70;
                                break;
                            case "G": result[i] = 71;
                                break;
                            case "H": result[i] = 72;
                                break;
                            case "I": result[i] = 73;
                                break;
                            case "J": result[i] = 74;
                                break;
                            case "K": result[i] = 75;
                                break;
                            case "L": result[i] = 76;
                                break;
                            case "M": result[i] = 77;
                                break;
                            case "N": result[i] = 78;
                                break;
                            case "O": result[i] = 79;
                                break;
                            case "P": result[i] = 80;
                                break;
                            case "Q": result[i] = 81;
                                break;
                            case "R": result[i] = 82;
                                break;
                            case "S": result[i] = 83;
                                break;
                            case "T": result[i] = 84;
                                break;
                            case "U": result[i] = 85;
                                break;
                            case "V": result[i] = 86;
                                break;
                            case "W": result[i] = 87;
                                break;
                            case "X": result[i] = 88;
                                break;
                            case "Y": result[i] = 89;
                                break;
                            case "Z": result[i] = 90;
                                break;
                            case "[": result[i] = 91;
                                break;
                            case "\\": result[i] = 92;
                                break;
                            case "]": result[i] = 93;
                                break;
                            case "^": result[i] = 94;
                                break;
                            case "_": result[i] = 95;
                                break;
                            case "`": result[i] = 96;
                                break;
                            case "a": result[i] = 97;
                                break;
                            case "b": result[i] = 98;
                                break;
                            case "c": result[i] = 99;
                                break;
                            case "d": result[i] = 100;
                                break;
                            case "e": result[i] = 101;
                                break;
                            case "f": result[i] = 102;
                                break;
                            case "g": result[i] = 103;
                                break;
                            case "h": result[i] = 104;
                                break;
                            case "i": result[i] = 105;
                                break;
                            case "j": result[i] = 106;
                                break;
                            case "k": result[i] = 107;
                                break;
                            case "l": result[i] = 108;
                                break;
                            case "m": result[i] = 109;
                                break;
                            case "n": result[i] = 110;
                                break;
                            case "o": result[i] = 111;
                                break;
                            case "p": result[i] = 112;
                                break;
                            case "q": result[i] = 113;
                                break;
                            case "r": result[i] = 114;
                                break;
                            case "s": result[i] = 115;
                                break;
                            case "t": result[i] = 116;
                                break;
                            case "u": result[i] = 117;
                                break;
                            case "v": result[i] = 118;
                                break;
                            case "w": result[i] = 119;
                                break;
                            case "x": result[i] = 120;
                                break;
                            case "y": result[i] = 121;
                                break;
                            case "z": result[i] = 122;
                                break;
                            case "{": result[i] = 123;
                                break;
                            case "|": result[i] = 124;
                                break;
                            case "}": result[i] = 125;
                                break;
                            case "~": result[i] = 126;
                                break;
                            case "А": result[i] = 192;
                                break;
                            case "Б": result[i] = 193;
                                break;
                            case "В": result[i] = 194;
                                break;
                            case "Г": result[i] = 195;
                                break;
                            case "Д": result[i] = 196;
                                break;
                            case "Е": result[i] = 197;
                                break;
                            case "Ж": result[i] = 198;
                                break;
                            case "З": result[i] = 199;
                                break;
                            case "И": result[i] = 200;
                                break;
                            case "Й": result[i] = 201;
                                break;
                            case "К": result[i] = 202;
                                break;
                            case "Л": result[i] = 203;
                                break;
                            case "М": result[i] = 204;
                                break;
                            case "Н": result[i] = 205;
                                break;
                            case "О": result[i] = 206;
                                break;
                            case "П": result[i] = 207;
                                break;
                            case "Р": result[i] = 208;
                                break;
                            case "С": result[i] = 209;
                                break;
                            case "Т": result[i] = 210;
                                break;
                            case "У": result[i] = 211;
                                break;
                            case "Ф": result[i] = 212;
                                break;
                            case "Х": result[i] = 213;
                                break;
                            case "Ц": result[i] = 214;
                                break;
                            case "Ч": result[i] = 215;
                                break;
                            case "Ш": result[i] = 216;
                                break;
                            case "Щ": result[i] = 217;
                                break;
                            case "Ъ": result[i] = 218;
                                break;
                            case "Ю": result[i] = 222;
                                break;
                            case "Я": result[i] = 223;
                                break;
                            case "а": result[i] = 224;
                                break;
                            case "б": result[i] = 225;
                                break;
                            case "в": result[i] = 226;
                                break;
                            case "г": result[i] = 227;
                                break;
                            case "д": result[i] = 228;
                                break;
                            case "е": result[i] = 229;
                                break;
                            case "ж": result[i] = 230;
                                break;
                            case "з": result[i] = 231;
                                break;
                            case "и": result[i] = 232;
                                break;
                            case "й": result[i] = 233;
                                break;
                            case "к": result[i] = 234;
                                break;
                            case "л": result[i] = 235;
                                break;
                            case "м": result[i] = 236;
                                break;
                            case "н": result[i] = 237;
                                break;
                            case "о": result[i] = 238;
                                break;
                            case "п": result[i] = 239;
                                break;
                            case "р": result[i] = 240;
                                break;
                            case "с": result[i] = 241;
                                break;
                            case "т": result[i] = 242;
                                break;
                            case "у": result[i] = 243;
                                break;
                            case "ф": result[i] = 244;
                                break;
                            case "х": result[i] = 245;
                                break;
                            case "ц": result[i] = 246;
                                break;
                            case "ч": result[i] = 247;
                                break;
                            case "ш": result[i] = 248;
                                break;
                            case "щ": result[i] = 249;
                                break;
                            case "ъ": result[i] = 250;
                                break;
                            case "ь": result[i] = 252;
                                break;
                            case "ю": result[i] = 254;
                                break;
                            case "я": result[i] = 255;
                                break;                          
                            default:
                                break;
                        }
                        i++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            #endregion

            ///<summary>
            ///Конвертира double във string с коректни знаци, за запетаята във форматите на програма ES
            ///</summary>
            private string doubleToMoney(double money, int zap)
            {
                // Dot-separated number text with extra decimals cut off. For example 3.14159 with
                // zap 2 gives "3.14", and 7 gives "7.00".
                try
                {
                    string result = Convert.ToString(money);
                    result = result.Replace(',', '.');

                    if (result.Contains("."))
                    {
                        if (result.Length - (result.LastIndexOf('.') + 1) > zap)
                            result = result.Remove(result.LastIndexOf('.') + zap + 1);
                        else if (result.Length - (result.LastIndexOf('.') + 1) < zap)
                        {
                            for (int i = 1; i < zap; i++)
                                result += "0";

                        }

                    }
                    else
                    {
                        result += '.';
                        for (int i = 0; i < zap; i++)
                        {
                            result += "0";
                        }

                    }

                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (null);
                }
            }

            #region Конкатиниране на byte(s)
            /// <summary>
            /// New array holding masiv1 then masiv2. A null input is reported and gives null.
            /// </summary>
            private byte[] concatByte(byte[] masiv1, byte[] masiv2)
            {
                try
                {
                    byte[] result = new byte[masiv1.Length + masiv2.Length];
                    int j = 0;
                    for (int i = 0; i < masiv1.Length; i++)
                    {
                        result[j] = masiv1[i];
                        j++;
                    }
                    for (int i = 0; i < masiv2.Length; i++)
                    {
                        result[j] = masiv2[i];
                        j++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            /// <summary>
            /// Appends one byte. Here it is used to put 0x0A after the two checksum bytes.
            /// </summary>
            private byte[] concatByte(byte[] masiv1, byte masiv2)
            {
                try
                {
                    byte[] result = new byte[masiv1.Length + 1];
                    int j = 0;
                    for (int i = 0; i < masiv1.Length; i++)
                    {
                        result[j] = masiv1[i];
                        j++;
                    }
                    result[j] = masiv2;
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            /// <summary>
            /// Prepends one byte to build the 0x02, LEN, SEQ, CMD header in front of the data.
            /// </summary>
            private byte[] concatByte(byte masiv1, byte[] masiv2)
            {
                try
                {
                    byte[] result = new byte[1 + masiv2.Length];
                    int j = 0;
                    result[j] = masiv1;
                    j++;
                    for (int i = 0; i < masiv2.Length; i++)
                    {
                        result[j] = masiv2[i];
                        j++;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }
            /// <summary>
            /// Pairs two bytes. The no-data frame uses it for LEN with nothing else needed between
            /// SEQ and CMD.
            /// </summary>
            private byte[] concatByte(byte masiv1, byte masiv2)
            {
                byte[] result = { masiv1, masiv2 };

                return result;
            }
            #endregion


            /// <summary>
            /// Bytes before the first zero. An input without a zero byte is reported and gives
            /// null.
            /// </summary>
            public byte[] getNotZero(byte[] masiv)
            {
                try
                {
                    int size = 0;

                    while (masiv[size] != 00)
                    {
                        size++;
                    }

                    byte[] result = new byte[size];

                    for (int i = 0; i < size; i++)
                    {
                        result[i] = masiv[i];
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }

            ///<summary>
            ///Калкулира bcc-то за команда
            ///</summary>
            public byte[] calculateBCC(byte[] masiv)
            {
                // XORs all the bytes together. Because each input is a byte, the result never
                // exceeds 255, so two characters are enough: the high nibble and the low nibble,
                // each plus 48.
                try
                {
                    ushort calculatebcc = 0;

                    foreach (byte @sbyte in masiv)
                    {
                        calculatebcc ^= @sbyte;

                    }

                    // The high nibble comes first. For an XOR of 0x35 the two bytes are 51 and 53;
                    // a nibble from 10 to 15 becomes a byte from 58 to 63.
                    return (new byte[2] { (byte)((calculatebcc & 0x00F0) / 16 + 48), (byte)((calculatebcc) % 16 + 48) });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }

            ///<summary>
            ///Изпраща команда към принтера, с данни
            ///</summary>
            public byte[] izpratiKomanda(byte komanda, byte SEQ, byte[] data)
            {
                // Frame 0x02, LEN, SEQ, CMD, data, checksum(2), 0x0A, always data length + 7
                // bytes. The frame is only returned, not sent.
                try
                {
                    byte[] result;
                    byte PRE = 0x02;
                    byte LEN;
                    byte i_SEQ = SEQ;
                    byte i_CMD = komanda;
                    byte[] i_DATA = data;
                    byte[] i_BCC = new byte[2];
                    byte POST = 0x0A;


                    // LEN is 32 plus 3 plus the data length; the 3 counts the LEN, SEQ and CMD
                    // bytes. For 12 data bytes LEN is 47. More than 255 data bytes makes
                    // Convert.ToByte throw, which gives a message and null.
                    LEN = (byte)(3 + (Convert.ToByte(i_DATA.Length) + 32));

                    // The XOR covers LEN, SEQ, CMD and the data, and leaves out 0x02 and 0x0A. It
                    // must be computed before assembly because its two bytes sit inside the frame.
                    i_BCC = calculateBCC(concatByte(LEN, concatByte(i_SEQ, concatByte(i_CMD, data))));


                    // The SEQ and komanda parameters hold the same values as i_SEQ and i_CMD, so
                    // the checksum and the frame agree.
                    result = concatByte(PRE, concatByte(LEN, concatByte(SEQ, concatByte(komanda, concatByte(data, concatByte(i_BCC, POST))))));


                    return result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпраща команда към принтера, без данни
            ///</summary>
            public byte[] izpratiKomanda(byte komanda, byte SEQ)
            {
                // Seven-byte frame without data. For command 0x36 with SEQ 0x20, LEN is 35, and 35
                // XOR 32 XOR 54 = 53 = 0x35. That gives checksum bytes 51 and 53 and the frame 2,
                // 35, 32, 54, 51, 53, 10.
                try
                {
                    byte[] result;
                    byte PRE = 0x02;
                    byte LEN;
                    byte i_SEQ = SEQ;
                    byte i_CMD = komanda;
                    byte[] i_BCC = new byte[2];
                    byte POST = 0x0A;

                    LEN = 32 + 3;

                    i_BCC = calculateBCC(concatByte(LEN, concatByte(i_SEQ, i_CMD)));

                    result = concatByte(PRE, concatByte(LEN, concatByte(SEQ, concatByte(komanda, concatByte(i_BCC, POST)))));


                    return result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпълнява команда за отваряне на касов бон
            ///command == 48
            ///</summary>
            public byte[] otvoriProdajba(string nomerOperator, string parolaOperator, bool nachisliDDS, bool buferna)
            {
                // Builds "operator;password;0;flag" for command 0x30 (48) with a fixed sequence of
                // 0x20. The flag is "1" when nachisliDDS is true and "0" otherwise, so operator
                // "1" with password "0000" and nachisliDDS true gives "1;0000;0;1".
                try
                {
                    byte command = 0x30;

                    int size = parolaOperator.Length + 2 + nomerOperator.Length + 1;

                    byte[] data = new byte[size];

                    string nachislenieDDS;
                    if (nachisliDDS == true)
                    {
                        nachislenieDDS = "1";
                    }
                    else 
                    {
                        nachislenieDDS = "0";
                    }
                    
                    // Each field is converted separately and joined with ';', so an unlisted
                    // character inside the operator or password becomes a 0 byte in the frame.
                    data = concatByte(stringToUTFBytes(nomerOperator), stringToUTFBytes(";"));
                    data = concatByte(data, concatByte(stringToUTFBytes(parolaOperator), stringToUTFBytes(";")));
                    data = concatByte(data, concatByte(stringToUTFBytes("0"), stringToUTFBytes(";")));
                    // The flag field is last and has no ';' after it.
                    data = concatByte(data, stringToUTFBytes(nachislenieDDS));

                    return izpratiKomanda(command, 0x20, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

            }

            ///<summary>
            ///Изпълнява команда за продаж на артикул
            ///command == 49
            ///</summary>
            public byte[] prodaiArtikul(string text, string vidDanyk, string znak, double cena, double kolich, byte seq)
            {
                // Builds "text;vidDanyk;price*quantity" for command 0x31 (49) with the caller's
                // seq. For "MILK", vidDanyk "Б", price 1.5 and quantity 2 the data is
                // "MILK;Б;1.50*2.00", with Б becoming byte 193. The text is not split or shortened
                // here, so a long text makes a long frame.
                try
                {
                    byte command = 0x31;

                    byte[] data = new byte[text.Length + 1 + 1 + 1 + doubleToMoney(cena, 2).Length + 1 + doubleToMoney(cena, 2).Length];

                    // A ';' always follows the text and another follows vidDanyk, so the printer
                    // fields keep their positions even if a string is empty.
                    data = concatByte(stringToUTFBytes(text), stringToUTFBytes(";"));
                    data = concatByte(data, concatByte(stringToUTFBytes(vidDanyk), stringToUTFBytes(";")));
                    // Price and quantity both use two decimals, and extra decimals are cut off
                    // rather than rounded.
                    data = concatByte(data, concatByte(stringToUTFBytes(doubleToMoney(cena, 2)), stringToUTFBytes("*")));
                    data = concatByte(data, stringToUTFBytes(doubleToMoney(kolich, 2)));

                    return izpratiKomanda(command, seq, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

            ///<summary>
            ///Изпълнява команда за затваряне на касов бон
            ///command == 54
            ///</summary>
            public byte[] zatvoriProdajba(byte seq)
            {
                // Command 0x36 (54) with no data, giving the seven-byte frame shown in the example
                // for izpratiKomanda without data.
                try
                {
                    byte command = 0x36;

                    return izpratiKomanda(command, seq);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Екстрийм ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }

        }
        #endregion
        #region DAISY 510
        /// <summary>
        /// Declares no members of its own, so it writes exactly the same text lines as FPrint
        /// through the inherited methods.
        /// </summary>
        public class Daisy : FPrint
        {
        }
        #endregion
        #region ELTRADE TYPE ROMFISCAL
        /// <summary>
        /// Writes sales as fixed-width text records, one per line, into a file instead of building
        /// binary frames.
        /// </summary>
        public class Eltrade
        {
            /// <summary>
            /// Builds one record from five parts: a 4-digit article number, a 12-character name, an
            /// 8-digit price, an 8-digit quantity and a one-digit tax group. For nomerArt 7, name
            /// "MILK" and group 'Б' the record starts "0007MILK        " and ends with "1".
            /// </summary>
            public string createSaleCommand(int nomerArt, string artikul, double cena, double kolichestvo, char danGroup = 'Б')
            {
                
                string result = "";
                string NA = "";
                string artik = "";
                string C = "";
                string K = "";
                string G = "";

                NA = Convert.ToString(nomerArt);

                int dlz = NA.Length;
                // Left-pads the number with zeros to 4 digits, so 7 becomes "0007". A number with
                // more than 4 digits gets no padding and is not cut, so that record is longer than
                // the fixed width.
                for (int i = 0; i < 4 - dlz; i++)
                {
                    NA = "0" + NA;
                }

                result += NA;


                artik = artikul;

                // The name is cut to 12 characters and then padded with spaces on the right, so
                // every name takes exactly 12 characters.
                if (artik.Length > 12)
                {
                    artik = artik.Substring(0, 12);
                }

                dlz = artik.Length;
                for (int i = 0; i < 12 - dlz; i++)
                {
                    artik = artik + " ";
                }


                result += artik;

                Convertirane CV = new Convertirane();
                // Removes the dot from the two-decimal text returned by Convertirane. If that text
                // is "1.50", the field becomes "150" and is then padded to "00000150".
                C = CV.doubleToMoney(cena,2).Replace(".","");

                dlz = C.Length;
                for (int i = 0; i < 8-dlz; i++)
                {
                    C = "0" + C;
                }

                result += C;

                // The quantity uses three decimals. If doubleToMoney gives "2.000", the field
                // becomes "2000" and is padded to "00002000".
                K = CV.doubleToMoney(kolichestvo,3).Replace(".","");

                dlz = K.Length;
                for (int i = 0; i < 8 - dlz; i++)
                {
                    K = "0" + K;
                }

                result += K;

                // Maps the tax letters А to З to the digits 0 to 7. Any other character leaves G
                // empty, so the record ends without a group digit and is one character shorter.
                switch (danGroup)
                {
                    case ('А'): G = "0";
                        break;
                    case ('Б'): G = "1";
                        break;
                    case ('В'): G = "2";
                        break;
                    case ('Г'): G = "3";
                        break;
                    case ('Д'): G = "4";
                        break;
                    case ('Е'): G = "5";
                        break;
                    case ('Ж'): G = "6";
                        break;
                    case ('З'): G = "7";
                        break;
                }
                result += G;
                
                return result;
            }

            /// <summary>
            /// Writes each string in komandi as its own line, in array order.
            /// </summary>
            public void napraviProdajba(string filePath, string[] komandi) 
            {
                // Passing false makes the StreamWriter create or overwrite the file.
                // Encoding.Default picks a code page that depends on the runtime and system
                // settings. Exceptions from opening or writing the file are not caught here and
                // reach the caller.
                System.IO.StreamWriter SW = new System.IO.StreamWriter(filePath, false, Encoding.Default);
                foreach (var item in komandi)
                {
                    // A null entry in komandi is written as an empty line.
                    SW.WriteLine(item);
                }
                SW.Close();
                        
            }

        }
        #endregion
        #region Datecs EP-60
        public class DatecsEP60
        {
        }
        #endregion
        #region FPrint
        /// <summary>
        /// Writes receipts as ';'-separated text commands to a file. Each line starts with a letter
        /// (S, C, T or Z), then the caller's number and a fixed "______,_,__" block.
        /// </summary>
        public class FPrint
        {
            /// <summary>
            /// Builds one S line: number, text up to 30 characters, price with two decimals,
            /// quantity with three decimals, the constants 1;1, then the group and 0;0. For number
            /// 1, text "MILK" and vidDanyk "Б" the line starts "S,1,______,_,__;MILK;" and the
            /// group part is "2;0;0;".
            /// </summary>
            public string ProdaiArtikul(string text, string vidDanyk, double cena, double kolich, int number, double to_procent = 0)
            {

                string s;
                s = "S,";
                s = s + Convert.ToString(number) + ",______,_,__;";

                // Text longer than 30 characters is cut to its first 30. The ';' after the text is
                // added in both branches.
                if (text.Length > 30)
                    s = s + text.Substring(0, 30) + ";";
                else
                    s = s + text + ";";

                Convertirane CV = new Convertirane();
                s = s + CV.doubleToMoney(cena, 2) + ";";
                s = s + CV.doubleToMoney(kolich, 3) + ";1;1;";
                // Maps А to З to group numbers 1 to 8, one higher than the Eltrade digits. Since
                // each test compares the whole string, an unmatched vidDanyk adds no group fields
                // and the line ends after "1;1;".
                if (vidDanyk == "А")
                    s = s + "1;0;0;";
                if (vidDanyk == "Б")
                    s = s + "2;0;0;";
                if (vidDanyk == "В")
                    s = s + "3;0;0;";
                if (vidDanyk == "Г")
                    s = s + "4;0;0;";
                if (vidDanyk == "Д")
                    s = s + "5;0;0;";
                if (vidDanyk == "Е")
                    s = s + "6;0;0;";
                if (vidDanyk == "Ж")
                    s = s + "7;0;0;";
                if (vidDanyk == "З")
                    s = s + "8;0;0;";

                // A non-zero percentage is added after a '|' marker. prodajba later splits the
                // line there and turns the part after the marker into its own C line.
                if (to_procent != 0)
                {
                    s += "|" + CV.doubleToMoney(to_procent,2);
                }
                return s;
            }

            /// <summary>
            /// Writes each non-null command in order, then one closing T line carrying the same
            /// number. Null entries are skipped rather than written as empty lines.
            /// </summary>
            public void prodajba(string filePath, string[] komandi, int number)
            {
                System.IO.StreamWriter SW = new System.IO.StreamWriter(filePath, false, Encoding.Default);
                foreach (var item in komandi)
                {
                    if (item != null)
                    {
                        // For a line with '|', the part before the marker is written as the S
                        // line, and the part after it becomes
                        // "C,number,______,_,__;1;percent;;;;". For a percentage text "10.00" the
                        // second line is "C,1,______,_,__;1;10.00;;;;" when number is 1.
                        if (item.Contains("|"))
                        {
                            SW.WriteLine(item.Substring(0, item.IndexOf("|")));
                            SW.WriteLine("C," + Convert.ToString(number) + ",______,_,__;1;" + item.Substring(item.IndexOf("|") + 1) + ";;;;");

                        }
                        else
                        {
                            SW.WriteLine(item);
                        }
                    }
                }
                // The T line is written even when komandi is empty, so the file then holds only
                // this line.
                SW.WriteLine("T," + Convert.ToString(number) + ",______,_,__;");


                SW.Close();
            }

            /// <summary>
            /// Same item handling as the three-argument overload. The closing T line is only
            /// written when nachin is 3; it then also carries the nachin value and the sum with two
            /// decimals, as in "T,1,______,_,__;3;" followed by the sum text and ";;;;".
            /// </summary>
            public void prodajba(string filePath, string[] komandi, int number, short nachin, double suma)
            {
                System.IO.StreamWriter SW = new System.IO.StreamWriter(filePath, false, Encoding.Default);
                Convertirane Cv = new Convertirane();
                foreach (var item in komandi)
                {
                    if (item != null)
                    {
                        if (item.Contains("|"))
                        {
                            SW.WriteLine(item.Substring(0, item.IndexOf("|")));
                            SW.WriteLine("C," + Convert.ToString(number) + ",______,_,__;1;" + item.Substring(item.IndexOf("|") + 1) + ";;;;");

                        }
                        else
                        {
                            SW.WriteLine(item);
                        }
                    }
                }
                // For any nachin other than 3, no T line is written, so the file holds only the S
                // and C lines.
                if (nachin == 3)
                {
                    SW.WriteLine("T," + Convert.ToString(number) + ",______,_,__;" + nachin + ";" + Cv.doubleToMoney(suma,2) + ";;;;");
                }
                SW.Close();
            }
            /// <summary>
            /// Writes a single Z line: "Z,number,______,_,__;" followed by Vid, Godina and Mesec,
            /// each ending in ';'. For number 1, Vid 2, Godina 2020 and Mesec 5 the line is
            /// "Z,1,______,_,__;2;2020;5;". The file is overwritten on each call.
            /// </summary>
            public void IzdaiOtchet(string filePath, int Vid, int Godina, int Mesec, int number)
            {
                System.IO.StreamWriter SW = new System.IO.StreamWriter(filePath, false, Encoding.Default);
                SW.WriteLine("Z," + Convert.ToString(number) + ",______,_,__;" + Vid + ";" + Godina + ";" + Mesec + ";");
                SW.Close();
            }
        }
        #endregion
    }
}
