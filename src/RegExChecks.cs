using System.Text.RegularExpressions;

namespace EvteLin
{
    // Proverki na vyvedenia ot potrebitelq tekst
    public static class RegExChecks
    {
        /// <summary>
        /// Whole non-negative number: row numbers, counts and document numbers.
        /// </summary>
        public static bool isStrInteger(string str)
        {
            return str != null && Regex.IsMatch(str, @"^\d+$");
        }

        /// <summary>
        /// Number with an optional sign and decimal part, written with a comma or a dot.
        /// </summary>
        public static bool isStrNumber(string str)
        {
            return str != null && Regex.IsMatch(str, @"^-?\d+([.,]\d+)?$");
        }

        /// <summary>
        /// Sum of money: a non-negative number with at most two decimals.
        /// </summary>
        public static bool isStrMoney(string str)
        {
            return str != null && Regex.IsMatch(str, @"^\d+([.,]\d{1,2})?$");
        }

        /// <summary>
        /// Time of day as HH:mm:ss, from 00:00:00 to 23:59:59.
        /// </summary>
        public static bool isStrHour(string str)
        {
            return str != null && Regex.IsMatch(str, @"^([01]\d|2[0-3]):[0-5]\d:[0-5]\d$");
        }

        /// <summary>
        /// IPv4 address: four numbers from 0 to 255 joined by dots.
        /// </summary>
        public static bool isStrIpAddress(string str)
        {
            return str != null && Regex.IsMatch(str, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");
        }

        /// <summary>
        /// File name without a folder: none of the characters \ / : * ? " &lt; &gt; |.
        /// </summary>
        public static bool fileName(string str)
        {
            return str != null && Regex.IsMatch(str, @"^[^\\/:*?""<>|]+$");
        }
    }
}
