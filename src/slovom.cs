/*
 * Spells numbers out in words: moneySlovom and slovomFunc build Bulgarian text, and slovomEnglish
 * builds English. For Bulgarian, slovomFunc turns the number into its decimal string, cuts it into
 * three-digit groups from the right, and words each group with triSlovom, which uses edinici for
 * single digits. It then joins the groups with scale words, choosing whether to add "и" from the
 * wording of the group below. moneySlovom calls slovomFunc twice, once for leva and once for
 * stotinki, then rewrites the number forms in the joined text. For English, slovomEnglish passes
 * the integer part to translateWholeNumber, which splits off the leading digits of each scale and
 * recurses down to tens and ones.
 */
using System;



namespace EvteLin
{
    /// <summary>
    /// Has no fields, so every method works only from its arguments.
    /// </summary>
    public class slovom
    {
        /// <summary>
        /// Returns "&lt;leva words&gt; лева и &lt;stotinki words&gt; ст.", with both amounts worded
        /// by slovomFunc.
        /// </summary>
        public string moneySlovom(double money)
        {
            
            // The whole part is truncated, and the fraction is rounded to two places and scaled by
            // 100. For example, 12.5 gives "дванадесет" for the leva and 0.5 * 100 = 50 gives
            // "петдесет" for the stotinki.
            string tmpStr = slovomFunc(Math.Truncate(money)) + " лева и " + slovomFunc(Math.Round(money - (Math.Truncate(money)), 2) * 100) + " ст.";

            // The order of these replacements matters. For 2015, slovomFunc gives "две хиляди и
            // петнадесет", the next line turns it into "два хиляди и петнадесет", and the line
            // after that restores "две хиляди и петнадесет".
            tmpStr = tmpStr.Replace("едно", "един");
            tmpStr = tmpStr.Replace("две", "два");
            tmpStr = tmpStr.Replace("два хиляди", "две хиляди");
            // Replacing "две" with "два" also turns every "двеста" into "дваста", so this line
            // puts it back.
            tmpStr = tmpStr.Replace("дваста", "двеста");
            
            return tmpStr;
        }
        
        /// <summary>
        /// Maps a single digit string "1" to "9" to its word. "0" and any other number give an
        /// empty string, and Convert.ToInt32 throws on text that is not numeric. triSlovom adds
        /// "десет" to these words to build tens, so "4" gives "четиридесет".
        /// </summary>
        private string edinici(string ed)
        {
            
            string tmpStr = "";
            switch (Convert.ToInt32(ed))
            {
                case 1:
                    tmpStr = "едно";
                    break;
                case 2:
                    tmpStr = "две";
                    break;
                case 3:
                    tmpStr = "три";
                    break;
                case 4:
                    tmpStr = "четири";
                    break;
                case 5:
                    tmpStr = "пет";
                    break;
                case 6:
                    tmpStr = "шест";
                    break;
                case 7:
                    tmpStr = "седем";
                    break;
                case 8:
                    tmpStr = "осем";
                    break;
                case 9:
                    tmpStr = "девет";
                    break;
            }
           
            return tmpStr;

        }
        
        /// <summary>
        /// Words a group of up to three digits. A group that is all zeros, such as "000" or "0",
        /// yields an empty string, which slovomFunc checks for thousands and uses for its zero
        /// special case.
        /// </summary>
        private string triSlovom(string triStr)
        {
            
            string tmpStr = "";
            // Pads the group to exactly three characters so the fixed Substring positions below
            // read hundreds, tens and units. A three-character group is used as it is.
            switch (triStr.Length)
            {
                case 1:
                    triStr = "00" + triStr;
                    break;
                case 2:
                    triStr = "0" + triStr;
                    break;
            }
            
            if (triStr.Substring(0, 1) != "0")
            {
                switch (Convert.ToInt32(triStr.Substring(0, 1)))
                {
                    case 1:
                        tmpStr = "сто";
                        break;
                    case 2:
                        tmpStr = "двеста";
                        break;
                    case 3:
                        tmpStr = "триста";
                        break;
                    case 4:
                        tmpStr = "четиристотин";
                        break;
                    case 5:
                        tmpStr = "петстотин";
                        break;
                    case 6:
                        tmpStr = "шестстотин";
                        break;
                    case 7:
                        tmpStr = "седемстотин";
                        break;
                    case 8:
                        tmpStr = "осемстотин";
                        break;
                    case 9:
                        tmpStr = "деветстотин";
                        break;
                }
                // When the last two digits are 1 to 19, "и" joins them to the hundreds, so "110"
                // becomes "сто и десет". A round hundred such as "200" stays "двеста".
                if (Convert.ToInt32(triStr.Substring(1, 2)) < 20 && Convert.ToInt32(triStr.Substring(1, 2)) != 0)
                {
                    tmpStr = tmpStr + " и ";
                }
            }
            
            // Values 1 to 19 each have their own word. A value of 0 appends nothing, so "007"
            // gives "седем".
            if (Convert.ToInt32(triStr.Substring(1, 2)) < 20)
            {
                switch (Convert.ToInt32(triStr.Substring(1, 2)))
                {
                    case 1:
                        tmpStr = tmpStr + "едно";
                        break;
                    case 2:
                        tmpStr = tmpStr + "две";
                        break;
                    case 3:
                        tmpStr = tmpStr + "три";
                        break;
                    case 4:
                        tmpStr = tmpStr + "четири";
                        break;
                    case 5:
                        tmpStr = tmpStr + "пет";
                        break;
                    case 6:
                        tmpStr = tmpStr + "шест";
                        break;
                    case 7:
                        tmpStr = tmpStr + "седем";
                        break;
                    case 8:
                        tmpStr = tmpStr + "осем";
                        break;
                    case 9:
                        tmpStr = tmpStr + "девет";
                        break;
                    case 10:
                        tmpStr = tmpStr + "десет";
                        break;
                    case 11:
                        tmpStr = tmpStr + "единадесет";
                        break;
                    case 12:
                        tmpStr = tmpStr + "дванадесет";
                        break;
                    case 13:
                        tmpStr = tmpStr + "тринадесет";
                        break;
                    case 14:
                        tmpStr = tmpStr + "четиринадесет";
                        break;
                    case 15:
                        tmpStr = tmpStr + "петнадесет";
                        break;
                    case 16:
                        tmpStr = tmpStr + "шестнадесет";
                        break;
                    case 17:
                        tmpStr = tmpStr + "седемнадесет";
                        break;
                    case 18:
                        tmpStr = tmpStr + "осемнадесет";
                        break;
                    case 19:
                        tmpStr = tmpStr + "деветнадесет";
                        break;
                }
            }
            else
            {
                // For a round ten, "и" goes before the tens word, so "140" gives "сто и
                // четиридесет".
                if (triStr.Substring(2, 1) == "0")
                {
                    if (triStr.Substring(0, 1) != "0")
                    {
                        tmpStr = tmpStr + " и ";
                    }

                    // Twenty is spelled out directly because edinici("2") returns "две", which
                    // would not form the tens word.
                    if (triStr.Substring(1, 1) == "2")
                        tmpStr = tmpStr + "двадесет";
                    else
                        tmpStr = tmpStr + edinici(triStr.Substring(1, 1)) + "десет";
                }
                else
                {
                    // When the units digit is not zero, "и" goes between the tens and the units
                    // instead of after the hundreds, so "45" gives "четиридесет и пет".
                    if (triStr.Substring(0, 1) != "0")
                    {
                        tmpStr = tmpStr + " ";
                    }
                    if (triStr.Substring(1, 1) == "2")
                    {
                        tmpStr = tmpStr + " двадесет и " + edinici(triStr.Substring(2, 1));
                    }
                    else
                    {
                        tmpStr = tmpStr + edinici(triStr.Substring(1, 1)) + "десет и " + edinici(triStr.Substring(2, 1));
                    }
                }

            }

            
            return tmpStr;
        }
        
        /// <summary>
        /// Words a non-negative whole number, built up from its lowest three-digit group upward.
        /// Callers pass whole values, as moneySlovom does with truncated amounts, because the
        /// decimal string is split by character position.
        /// </summary>
        public string slovomFunc(double suma)
        {
            // Uses Convert.ToString, so the digits come from the current culture's default
            // formatting of the double.
            string numbStr = Convert.ToString(suma);

            // Holds the three-digit groups, lowest first. Only indexes 0 to 4, up to trillions,
            // are read by the switch below.
            string[] triChisla = new string[20];

            string tmpStr = "";
            // Zero is handled here because triSlovom("0") yields an empty string.
            if (numbStr == "0")
                return "нула";

            //-----------Deleni 4islata-------------//
            int dno = numbStr.Length;
            int i = 0;
            // Cuts groups from the right end of the string. For "1234567", dno goes 7, 4, 1 and
            // gives "567", "234", "1". Only the top group can be shorter than three characters.
            for (; dno > 0; i++, dno -= 3)
            {

                if (dno > 3)
                {
                    triChisla[i] = numbStr.Substring(dno - 3, 3);
                }
                else
                {
                    triChisla[i] = numbStr.Substring(0, dno);
                }
            }
            
            // (Length - 1) / 3 is the index of the highest group, so 7 digits give 2, which is the
            // millions.
            for (i = 0; i <= (numbStr.Length - 1) / 3; i++)
            {
                switch (i)
                {
                    case 0:
                        tmpStr = triSlovom(triChisla[i]);
                        break;
                    case 1:
                        // Checks the words of the group directly below, not the accumulated text.
                        // If that group already has its own "и", the scale word is joined with a
                        // space; otherwise it is joined with "и". For 2015, the group "015" gives
                        // "петнадесет", which has no "и", so the result is "две хиляди и
                        // петнадесет".
                        if (triSlovom(triChisla[i - 1]).Contains(" и "))
                        {
                            // This comparison with "1" can only match the top group, because lower
                            // groups are three characters such as "001". A thousands group whose
                            // words are empty, like the middle "000" in 5000000, adds nothing.
                            if (triChisla[i] == "1")
                                tmpStr = "хиляда " + tmpStr;
                            else if (triSlovom(triChisla[i]) != "")
                                tmpStr = triSlovom(triChisla[i]) + " хиляди " + tmpStr;
                        }
                        else
                        {
                            if (triChisla[i] == "1")
                                tmpStr = tmpStr == "" ? "хиляда" : "хиляда и " + tmpStr;
                            else if (triSlovom(triChisla[i]) != "")
                                tmpStr = triSlovom(triChisla[i]) + (tmpStr == "" ? " хиляди" : " хиляди и ") + tmpStr;
                        }
                        break;
                    // Millions follow the same rule for "и", using "един милион" for a top group
                    // of 1.
                    case 2:
                        if (triSlovom(triChisla[i - 1]).Contains(" и "))
                        {
                            if (triChisla[i] == "1")
                                tmpStr = " един милион " + tmpStr;
                            else
                                tmpStr = triSlovom(triChisla[i]) + " милиона " + tmpStr;
                        }
                        else
                        {
                            if (triChisla[i] == "1")
                                tmpStr = tmpStr == "" ? "един милион" : "един милион и " + tmpStr;
                            else
                                tmpStr = triSlovom(triChisla[i]) + (tmpStr == "" ? " милиона" : " милиона и ") + tmpStr;
                        }
                        break;
                    // Billions follow the same rule for "и", using "един милиард" for a top group
                    // of 1.
                    case 3:
                        if (triSlovom(triChisla[i - 1]).Contains(" и "))
                        {
                            if (triChisla[i] == "1")
                                tmpStr = "един милиард " + tmpStr;
                            else
                                tmpStr = triSlovom(triChisla[i]) + " милиарда " + tmpStr;
                        }
                        else
                        {
                            if (triChisla[i] == "1")
                                tmpStr = "един милиард и " + tmpStr;
                            else
                                tmpStr = triSlovom(triChisla[i]) + " милиарда и " + tmpStr;
                        }
                        break;
                    // Trillions are the highest scale worded here. The switch has no case for
                    // groups above index 4, so those groups add no words.
                    case 4:
                        if (triSlovom(triChisla[i - 1]).Contains(" и "))
                        {
                            if (triChisla[i] == "1")
                                tmpStr = "един трилион " + tmpStr;
                            else
                                tmpStr = triSlovom(triChisla[i]) + " трилиона " + tmpStr;
                        }
                        else
                        {
                            if (triChisla[i] == "1")
                                tmpStr = "един трилион и " + tmpStr;
                            else
                                tmpStr = triSlovom(triChisla[i]) + " трилиона и " + tmpStr;
                        }
                        break;
                    
                }
            }


            // Removes the spaces at both ends that come from the scale strings.
            return tmpStr.Trim();
        }

        
        /// <summary>
        /// Converts a numeric string to English words for its integer part only. The fraction after
        /// "." only decides whether "point" follows, and cents stays empty. For example, "12.50"
        /// gives "Twelve point ", with a trailing space from the format.
        /// </summary>
        public string slovomEnglish(string numb)
        {
            
            string res = "";
            string wholeNo = numb;
            string fraction = "";
            string decs = "";
            string cents = "";
            
            try
            {
                // Splits only when a "." comes after at least one digit. A string without "." is
                // worded whole.
                int pos = numb.IndexOf(".");
                if (pos > 0)
                {
                    wholeNo = numb.Substring(0, pos);
                    fraction = numb.Substring(pos + 1);
                    // A fraction that is not numeric makes Convert.ToInt32 throw. The catch below
                    // then returns the empty result.
                    if (Convert.ToInt32(fraction) > 0)
                        decs = "point";
                }
                res = String.Format("{0} {1}{2} {3}", translateWholeNumber(wholeNo).Trim(), decs, cents, "");
            }
            catch { ;}
            return res;
        }

        /// <summary>
        /// Words a digit string by recursion. It peels off the leading digits for the largest
        /// scale, words them and the remainder separately, and joins them with the scale name.
        /// Zero, an all-zero string or more than ten digits gives an empty string, and conversion
        /// errors are swallowed the same way.
        /// </summary>
        private string translateWholeNumber(string number)
        {
            
            string word = "";
            try
            {
                bool beginsZero = false;
                bool isDone = false;
                // Works on the parsed value, so a remainder such as "000" gives no words and its
                // scale name is dropped by the caller.
                double dblAmt = Convert.ToDouble(number);
                if (dblAmt > 0)
                {
                    beginsZero = number.StartsWith("0");
                    int numDigits = number.Length;
                    int pos = 0;
                    string place = "";
                    // pos is the length of the leading part for the scale. For example, 4, 5 and 6
                    // digits give pos values of 1, 2 and 3 before "Thousand".
                    switch (numDigits)
                    {
                        case 1:
                            word = ones(number);
                            isDone = true;
                            break;
                        case 2:
                            word = tens(number);
                            isDone = true;
                            break;
                        case 3:
                            pos = (numDigits % 3) + 1;
                            place = " Hundred ";
                            break;
                        case 4:
                        case 5:
                        case 6:
                            pos = (numDigits % 4) + 1;
                            place = " Thousand ";
                            break;
                        case 7:
                        case 8:
                        case 9:
                            pos = (numDigits % 7) + 1;
                            place = " Million ";
                            break;
                        case 10:
                            pos = (numDigits % 10) + 1;
                            place = " Billion ";
                            break;
                        // More than ten digits is beyond billions, so the word stays empty.
                        default:
                            isDone = true;
                            break;
                    }
                    if (!isDone)
                    { //if transalation is not done, continue...(Recursion comes in now!!)
                        // For "1005", the front is "One" and the rest is "005". That rest has an
                        // empty front "0" and a rest of "Five", and because it starts with zero it
                        // becomes "and Five". The result is "One Thousand and Five".
                        string front = translateWholeNumber(number.Substring(0, pos));
                        word = front + (front == "" ? "" : place) + translateWholeNumber(number.Substring(pos));
                        //check for leading zeros
                        if (beginsZero) word = " and " + word.Trim();
                    }
                    //ignore digit grouping names
                    if (word.Trim().Equals(place.Trim())) word = "";
                }
            }
            catch { ;}
            
            // Trims the spaces added around the place names and by the leading " and ".
            return word.Trim();
        }
        
        /// <summary>
        /// Words a two-digit string. Teens and round tens come straight from the table, and other
        /// values are built from a round ten plus ones. A value of 0 returns null.
        /// </summary>
        private string tens(string digit)
        {
            int digt = Convert.ToInt32(digit);

            string name = null;
            switch (digt)
            {
                case 10:
                    name = "Ten";
                    break;
                case 11:
                    name = "Eleven";
                    break;
                case 12:
                    name = "Twelve";
                    break;
                case 13:
                    name = "Thirteen";
                    break;
                case 14:
                    name = "Fourteen";
                    break;
                case 15:
                    name = "Fifteen";
                    break;
                case 16:
                    name = "Sixteen";
                    break;
                case 17:
                    name = "Seventeen";
                    break;
                case 18:
                    name = "Eighteen";
                    break;
                case 19:
                    name = "Nineteen";
                    break;
                case 20:
                    name = "Twenty";
                    break;
                case 30:
                    name = "Thirty";
                    break;
                case 40:
                    name = "Forty";
                    break;
                case 50:
                    name = "Fifty";
                    break;
                case 60:
                    name = "Sixty";
                    break;
                case 70:
                    name = "Seventy";
                    break;
                case 80:
                    name = "Eighty";
                    break;
                case 90:
                    name = "Ninety";
                    break;
                default:
                    // For example, "45" becomes tens("40") + " " + ones("5") = "Forty Five". For
                    // "05", tens("00") is null, so the result is " Five", and translateWholeNumber
                    // trims the leading space.
                    if (digt > 0)
                    {
                        name = tens(digit.Substring(0, 1) + "0") + " " + ones(digit.Substring(1));
                    }
                    break;
            }
            return name;
        }

        /// <summary>
        /// Maps "1" to "9" to its English word, and 0 gives an empty string. Convert.ToInt32 throws
        /// on text that is not numeric.
        /// </summary>
        private string ones(string digit)
        {
            int digt = Convert.ToInt32(digit);
            string name = "";

            switch (digt)
            {
                case 1:
                    name = "One";
                    break;
                case 2:
                    name = "Two";
                    break;
                case 3:
                    name = "Three";
                    break;
                case 4:
                    name = "Four";
                    break;
                case 5:
                    name = "Five";
                    break;
                case 6:
                    name = "Six";
                    break;
                case 7:
                    name = "Seven";
                    break;
                case 8:
                    name = "Eight";
                    break;
                case 9:
                    name = "Nine";
                    break;

            }
            return name;
        }
    }
}
