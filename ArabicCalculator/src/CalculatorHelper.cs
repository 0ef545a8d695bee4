/*
 * Performs one arithmetic step on two decimals and keeps comma-separated lists of strings, used
 * here for dates. Calculate maps an operator symbol to an operation and turns failures into a zero
 * result with an error message. InsertDate builds on Insert and RemoveFirstItem, and GetLastView
 * reads the list's first entry.
 */
using System;
using System.Linq;

namespace ArabicCalculator
{
    public static class CalculatorHelper
    {
        /// <summary>
        /// Returns 0 with a message in errorMessage when the operation fails; an unknown operator
        /// returns 0 with an empty message.
        /// </summary>
        public static decimal Calculate(decimal value1, decimal value2, string mathOperator, out string errorMessage)
        {
            decimal result = 0;
            errorMessage = "";

            try
            {
                switch (mathOperator)
                {
                    case "÷":
                        // Decimal division by zero throws DivideByZeroException, which the first
                        // catch handles.
                        result = value1 / value2;
                        break;

                    case "×":
                        result = value1 * value2;
                        break;

                    case "+":
                        result = value1 + value2;
                        break;

                    case "-":
                        result = value1 - value2;
                        break;
                }
            }
            catch (DivideByZeroException) {
                errorMessage = "العالم كله💫";
                return 0;
            }

            catch (OverflowException)
            {
                errorMessage = "أبقيها بسيطة ";
                return 0;
            }
            catch
            {
                errorMessage = "لا أعرف ما حدث";
                return 0;
            }

            return result;
        }

        public static string Insert(string newItem, string table)
        {
            var separator = ",";

            // A null or empty list gets no leading comma, e.g. Insert("x", "") gives "x" and
            // Insert("y", "x") gives "x,y".
            if (string.IsNullOrEmpty(table))
            {
                separator = "";
            }

            table += separator + newItem;
            return table;
        }

        public static string InsertDate(string newDate, string tableOfDates, int datesLength = 2)
        {
            // newDate is added only when it is not in the list yet; a full list that already
            // holds it drops its first, oldest entry.
            var dates = tableOfDates.Split(',');
            var datesCount = dates.Length;

            // An empty list splits into one empty item, so datesCount is 1 there.
            if (dates.Where(x => x == newDate).Count() == 0)
            {
                tableOfDates = Insert(newDate, tableOfDates);
            }
            else if (datesCount == datesLength)
            {
                // Reached only when newDate is already present and the list has exactly
                // datesLength items, e.g. "a,b" with "b" and length 2 gives "b"; newDate is not
                // appended again.
                tableOfDates = RemoveFirstItem(tableOfDates);
            }

            return tableOfDates;
        }

        public static string DateTimeNow()
        {
            // The "/" in the pattern is replaced by the current culture's date separator.
            return DateTime.Now.ToString("MM/dd/yyyy");
        }

        public static string GetLastView(string tableOfDates)
        {
            return tableOfDates.Split(',')[0];
        }

        public static string RemoveFirstItem(string tableOfItems)
        {
            var items = tableOfItems.Split(',');
            // A one-item list becomes an empty string.
            return string.Join(",", items.Skip(1));
        }
    }
}
