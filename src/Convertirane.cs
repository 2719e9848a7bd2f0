/*
 * Converts between doubles and text that uses '.' in place of ',', fixes money strings to a given
 * number of decimal places, and builds EAN-13 text. The EAN-13 part computes a check digit from
 * twelve digits and turns a 13-digit string into characters, choosing a mapping for each digit by
 * the standard's parity pattern. The number helpers are independent of each other. stringToDouble
 * undoes the ',' to '.' swap of doubleToString by putting the current culture's separator back
 * before parsing. The nested Ean13 methods share no state, so genEAN13LastDigit can supply the
 * thirteenth digit that strToEan13 reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvteLin
{
    /// <summary>
    /// Holds no fields, so each method works only on its arguments and the current culture.
    /// </summary>
    class Convertirane
    {
        //==============================================================================================
        public string doubleToMoney(double money, int zap)
        {
            string nov;
            // Rounds to zap places first. Convert.ToString then formats with the current culture,
            // which may write ',' as the decimal mark; the next line turns it into '.'.
            nov = Convert.ToString(Math.Round(money,zap));
            nov = nov.Replace(',', '.');
            if (nov.Contains("."))
            {
                // The fraction length is the string length minus the index just past the last '.'.
                // Longer than zap is cut off, shorter is padded with zeros: 12.5 with zap 2
                // formats as "12.5", which has one fraction digit, so one "0" is added to give
                // "12.50".
                if (nov.Length - (nov.LastIndexOf('.') + 1) > zap)
                    nov = nov.Remove(nov.LastIndexOf('.') + zap + 1);
                else if (nov.Length - (nov.LastIndexOf('.') + 1) < zap)
                    for (int i = nov.Length - (nov.LastIndexOf('.') + 1); i < zap; i++)
                        nov += "0";
            }
            else
            {
                // A whole number has no dot, so the dot and zap zeros are appended: 3 with zap 2
                // becomes "3.00".
                nov += ".";
                for (int i = 0; i < zap; i++)
                {
                    nov += "0";
                }
            }
            return nov;
        }
        //==============================================================================================
        public string stringToMoney(string mon, int zap)
        {
            // Does no rounding or parsing; the text is only normalized to '.' and then trimmed or
            // padded.
            mon = mon.Replace(',', '.');
            if (mon.Contains("."))
            {
                // A longer fraction is truncated, not rounded: "1.239" with zap 2 becomes "1.23".
                // A shorter fraction gets a single "0" appended, so "7,5" with zap 2 becomes
                // "7.50".
                if (mon.Length - (mon.LastIndexOf('.') + 1) > zap)
                    mon = mon.Remove(mon.LastIndexOf('.') + zap + 1);
                else if (mon.Length - (mon.LastIndexOf('.') + 1) < zap)
                    mon += "0";
            }
            else
            {
                // Text without a dot gets the dot plus zap zeros: "5" with zap 2 becomes "5.00".
                mon += ".";
                for (int i = 0; i < zap; i++)
                {
                    mon += "0";
                }
            }
            return mon;
        }
        //==============================================================================================
        public string doubleToString(double chislo)
        {
            string str;
            // Formats with the current culture; replacing ',' gives '.'-separated text even under
            // a culture that writes ','.
            str = Convert.ToString(chislo);
            str = str.Replace(',', '.');
            return str;
        }
        //==============================================================================================
        public double stringToDouble(string str)
        {
            try
            {
                double dbl;
                // Takes the culture's decimal separator as a single char. Putting it in place of
                // '.' lets text from doubleToString parse back: under a ',' culture, "3.14"
                // becomes "3,14" and then 3.14.
                char separator = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                dbl = Convert.ToDouble(str.Replace('.', separator));
                return dbl;
            }
            catch (Exception ex)
            {
                // Any failure, including null input or text that is not a number, is shown to the
                // user and returned as 0. Callers therefore cannot tell a failed parse from a real
                // zero.
                MessageBox.Show(ex.Message, "Примерна система", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }
        //==============================================================================================
        public class Barkode
        {
            /// <summary>
            /// Empty constructor; Barkode only serves as the container of Ean13.
            /// </summary>
            public Barkode()
            {

            }
            //==============================================================================================
            public class Ean13
            {
                //==============================================================================================
                private string charToL(string str)
                {
                    // Maps a one-character digit string to itself. Any other input, including
                    // longer strings, gives "", so that character is dropped from the output.
                    string val = "";
                    switch (str)
                    {
                        case "0": val = "0"; break;
                        case "1": val = "1"; break;
                        case "2": val = "2"; break;
                        case "3": val = "3"; break;
                        case "4": val = "4"; break;
                        case "5": val = "5"; break;
                        case "6": val = "6"; break;
                        case "7": val = "7"; break;
                        case "8": val = "8"; break;
                        case "9": val = "9"; break;
                    }
                    return val;
                }
                //==============================================================================================
                private string charToG(string str)
                {
                    // Maps digits 0–9 to "A"–"J" and is used for the left-half digits that the
                    // parity pattern marks G. Non-digits give "".
                    string val = "";
                    switch (str)
                    {
                        case "0": val = "A"; break;
                        case "1": val = "B"; break;
                        case "2": val = "C"; break;
                        case "3": val = "D"; break;
                        case "4": val = "E"; break;
                        case "5": val = "F"; break;
                        case "6": val = "G"; break;
                        case "7": val = "H"; break;
                        case "8": val = "I"; break;
                        case "9": val = "J"; break;
                    }
                    return val;
                }
                //==============================================================================================
                private string charToR(string str)
                {
                    // Maps digits 0–9 to "a"–"j" and is used for all six right-half digits.
                    // Non-digits give "".
                    string val = "";
                    switch (str)
                    {
                        case "0": val = "a"; break;
                        case "1": val = "b"; break;
                        case "2": val = "c"; break;
                        case "3": val = "d"; break;
                        case "4": val = "e"; break;
                        case "5": val = "f"; break;
                        case "6": val = "g"; break;
                        case "7": val = "h"; break;
                        case "8": val = "i"; break;
                        case "9": val = "j"; break;
                    }
                    return val;
                }
                //==============================================================================================
                public string strToEan13(string str)
                {
                    // Needs at least 13 characters; Substring throws ArgumentOutOfRangeException
                    // on shorter input, and nothing here catches it. The result is "!", six left
                    // characters, "-", six right characters, and a closing "!".
                    string val = "!";
                    // The first digit is not written itself. It selects which of digits 2–7 go
                    // through charToL and which through charToG, following the EAN-13 parity table
                    // ("4" gives L G L L G G). A first character that is not a digit adds nothing
                    // to the left half.
                    switch (str.Substring(0, 1))
                    {
                        case "0": val += charToL(str.Substring(1, 1)) + charToL(str.Substring(2, 1)) + charToL(str.Substring(3, 1)) +
                            charToL(str.Substring(4, 1)) + charToL(str.Substring(5, 1)) + charToL(str.Substring(6, 1)); break;
                        case "1": val += charToL(str.Substring(1, 1)) + charToL(str.Substring(2, 1)) + charToG(str.Substring(3, 1)) +
                            charToL(str.Substring(4, 1)) + charToG(str.Substring(5, 1)) + charToG(str.Substring(6, 1)); break;
                        case "2": val += charToL(str.Substring(1, 1)) + charToL(str.Substring(2, 1)) + charToG(str.Substring(3, 1)) +
                            charToG(str.Substring(4, 1)) + charToL(str.Substring(5, 1)) + charToG(str.Substring(6, 1)); break;
                        case "3": val += charToL(str.Substring(1, 1)) + charToL(str.Substring(2, 1)) + charToG(str.Substring(3, 1)) +
                            charToG(str.Substring(4, 1)) + charToG(str.Substring(5, 1)) + charToL(str.Substring(6, 1)); break;
                        case "4": val += charToL(str.Substring(1, 1)) + charToG(str.Substring(2, 1)) + charToL(str.Substring(3, 1)) +
                            charToL(str.Substring(4, 1)) + charToG(str.Substring(5, 1)) + charToG(str.Substring(6, 1)); break;
                        case "5": val += charToL(str.Substring(1, 1)) + charToG(str.Substring(2, 1)) + charToG(str.Substring(3, 1)) +
                            charToL(str.Substring(4, 1)) + charToL(str.Substring(5, 1)) + charToG(str.Substring(6, 1)); break;
                        case "6": val += charToL(str.Substring(1, 1)) + charToG(str.Substring(2, 1)) + charToG(str.Substring(3, 1)) +
                            charToG(str.Substring(4, 1)) + charToL(str.Substring(5, 1)) + charToL(str.Substring(6, 1)); break;
                        case "7": val += charToL(str.Substring(1, 1)) + charToG(str.Substring(2, 1)) + charToL(str.Substring(3, 1)) +
                            charToG(str.Substring(4, 1)) + charToL(str.Substring(5, 1)) + charToG(str.Substring(6, 1)); break;
                        case "8": val += charToL(str.Substring(1, 1)) + charToG(str.Substring(2, 1)) + charToL(str.Substring(3, 1)) +
                            charToG(str.Substring(4, 1)) + charToG(str.Substring(5, 1)) + charToL(str.Substring(6, 1)); break;
                        case "9": val += charToL(str.Substring(1, 1)) + charToG(str.Substring(2, 1)) + charToG(str.Substring(3, 1)) +
                            charToL(str.Substring(4, 1)) + charToG(str.Substring(5, 1)) + charToL(str.Substring(6, 1)); break;
                    }
                    // Digits 8–13 always go through charToR. Worked example: "4006381333931"
                    // becomes "!0A63IB-dddjdb!".
                    val += "-" + charToR(str.Substring(7, 1)) + charToR(str.Substring(8, 1)) + charToR(str.Substring(9, 1)) +
                    charToR(str.Substring(10, 1)) + charToR(str.Substring(11, 1)) + charToR(str.Substring(12, 1)) + "!";
                    return val;
                }
                //==============================================================================================
                public int genEAN13LastDigit(string data)
                {
                    string DataToGen;
                    int Zavarshvasht;
                    int Flag;
                    int i;
                    DataToGen = data;
                    Zavarshvasht = 0;
                    Flag = 0;
                    // Walks from the last character to the first. Position i counts from 1 at the
                    // left; even positions are weighted 3 and odd ones 1. Any non-digit character
                    // makes Convert.ToInt32 throw.
                    for (i = DataToGen.Length; i >= 1; i--)
                    {
                        Flag = Convert.ToInt32(DataToGen.Substring(i - 1, 1));
                        if ((i) % 2 == 0)
                        {
                            Zavarshvasht += Flag * 3;
                        }
                        else
                        {
                            Zavarshvasht += Flag;
                        }
                    }
                    // Gives the amount needed to reach the next multiple of ten, and the outer %
                    // 10 turns 10 into 0. For "400638133393": odd positions 4+0+3+1+3+9=20, even
                    // positions (0+6+8+3+3+3)*3=69, sum 89, result 1.
                    return (10 - (Zavarshvasht % 10)) % 10;
                }
            }
        }
    }
}
