using System;
using System.Globalization;
namespace ArabicCalculator
{
    public static class NumeralHelper
    {
        const char LTR_EMBED = '\u202A';
        const char POP_DIRECTIONAL = '\u202C';

        public static string ToArabic(this string input)
        {
            return input
                .Replace('0', '٠')
                .Replace('1', '١')
                .Replace('2', '٢')
                .Replace('3', '٣')
                .Replace('4', '٤')
                .Replace('5', '٥')
                .Replace('6', '٦')
                .Replace('7', '٧')
                .Replace('8', '٨')
                .Replace('9', '٩')
                .Replace(',', '،')
                .Replace('.', ',')
                .Replace('M', 'ذ') // for percentage
                .Replace('R', '\uE10E') // For SAR
                .Replace('O', '\uE095') // for ⏺
                .Replace('S', '\uE11F') // for square root
                .Replace('U', '\uE073') // for power
                .Replace('L', '\uE000') // for log
                .Replace('C', '\uE02F') // for cube root
                .Replace('B', '\uE010'); // For backspace
        }

        public static string FormatNegativeNumber(this string input, bool includeparentheses = false)
        {
            var resultnumber = input;
            if (input.Contains("-") && includeparentheses)
            {
                resultnumber = string.Format("({0})", input);
            }
            return resultnumber;
        }

        public static string FormatToMaxDecimals(this decimal number, string decSeparator, int maxdecimal = 10)
        {
            var sNumber = number.ToString();
            // A negative number's string starts with "-", which is not a digit, so decimals are
            // counted only from the part after the separator; the count is capped at maxdecimal, e.g.
            // "1.2345" gives n4 and shows "1.2345".
            var decimals = sNumber.Contains(decSeparator) ? sNumber.Split(decSeparator)[1].Length : 0;

            decimals = decimals > maxdecimal ? maxdecimal : decimals;

            return string.Format("{0:n" + decimals.ToString() + "}", number);
        }

        public static string FormatNumber(this decimal number, string decSeparator, bool removeZeroDecimals = false)
        {
            if (removeZeroDecimals)
            {
                // G29 drops trailing zeros kept by decimal scale, e.g. 2.500 becomes "2.5", so the
                // later decimal count sees 1 digit instead of 3. Below 0.0001 it writes an exponent,
                // e.g. "1E-06", so the parse takes the float style.
                var newNumber = string.Format("{0:G29}", number);
                if (number < 0)
                {
                    return FormatToMaxDecimals(decimal.Parse(FormatNegativeNumber(newNumber), NumberStyles.Float), decSeparator, 10);
                }
                return FormatToMaxDecimals(decimal.Parse(newNumber, NumberStyles.Float), decSeparator, 10);
            }
            return FormatToMaxDecimals(number, decSeparator, 10);
        }

        public static string ToEnglish(this string input)
        {
            return input
                .Replace('٠', '0')
                .Replace('١', '1')
                .Replace('٢', '2')
                .Replace('٣', '3')
                .Replace('٤', '4')
                .Replace('٥', '5')
                .Replace('٦', '6')
                .Replace('٧', '7')
                .Replace('٨', '8')
                .Replace('٩', '9');
        }

        public static decimal ToDecimal(this string input)
        {
            // Text that fails to parse yields 0 rather than an error.
            decimal.TryParse(input, out var result);
            return result;
        }

        public static string ParseZeros(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }
            if (!input.Contains("."))
            {
                // Without a period, leading zeros are dropped, e.g. "007" becomes "7"; text that
                // is not a number comes back as "0".
                decimal.TryParse(input, out var value);
                return value.ToString();
            }
            return input;
        }

        public static string TrimLastCharacter(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            return str.Remove(str.Length - 1);
        }

        /// <summary>
        /// Wraps the text in left-to-right embedding marks so numbers and signs keep their order
        /// inside right-to-left text.
        /// </summary>
        public static string ForceLTR(this string inputStr)
        {
            return LTR_EMBED + inputStr + POP_DIRECTIONAL;
        }
    }
}
