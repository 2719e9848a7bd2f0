/*
 * Turns a numeric string into a double digit by digit. StringToDouble checks the text with
 * RegExChecks.isStrNumber and swaps the current culture's decimal separator for a dot. It then
 * adds up each digit from charToShort times its place value. Empty, null or rejected input, or any
 * exception, yields 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace EvteLin
{
    public class MathOps
    {
        /*Трансформира цифреният символ в стойност*/
        private short charToShort(char cifra)
        {
            short cislo = 0;
            // Any character other than 0-9, such as a minus sign, maps to 0.
            switch (cifra)
            {
                case '0': cislo = 0; break;
                case '1': cislo = 1; break;
                case '2': cislo = 2; break;
                case '3': cislo = 3; break;
                case '4': cislo = 4; break;
                case '5': cislo = 5; break;
                case '6': cislo = 6; break;
                case '7': cislo = 7; break;
                case '8': cislo = 8; break;
                case '9': cislo = 9; break;
            }
            return cislo;
        }
        /*Конвертира стринг със стойност в double*/
        public double StringToDouble(string str)
        {
            try
            {   
                if (str.Length > 0 && RegExChecks.isStrNumber(str))
                {
                    double result = 0;

                    char decsep = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    // In a culture whose separator is a comma, "12,5" becomes "12.5" before
                    // parsing.
                    string str2 = str.Replace(decsep,'.');

                    int mn;
                    double del;
                    if (!str2.Contains("."))
                    {
                        mn = str2.ToCharArray().Length;
                        // A leading minus counts toward the length but adds 0: for "-12", del
                        // starts at 100, giving 0*100+1*10+2*1 = 12, which is negated later.
                        del = Math.Pow(10, mn - 1);
                        foreach (char celiq in str2.ToCharArray())
                        {
                            result = result + charToShort(celiq) * del;
                            del = del / 10;
                        }
                    }
                    else
                    {
                        string celiq = str2.Substring(0, str2.IndexOf('.'));
                        string drob = str2.Substring(str2.IndexOf('.') + 1);
                        mn = celiq.ToCharArray().Length;
                        del = Math.Pow(10, mn - 1);
                        foreach (char celiq1 in celiq.ToCharArray())
                        {
                            result = result + charToShort(celiq1) * del;
                            del = del / 10;
                        }
                        del = Math.Pow(10, drob.Length);
                        double frac = 0;
                        foreach(char drob1 in drob.ToCharArray())
                        {
                            frac = frac * 10 + charToShort(drob1);
                        }
                        // For "12.5": the integer part is 12, frac is 5 and del is 10, so
                        // (12*10+5)/10 = 12.5.
                        result = (result * del + frac) / del;
                    }

                    // A minus anywhere in the original text negates the whole result.
                    if (str.Contains("-")) result = -result;

                    return result;
                }
                else return 0;
            }
            catch(Exception)
            {
                // A null string throws on Length and ends here with 0.
                return 0;
            }
        }


    }
}
