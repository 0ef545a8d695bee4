/*
 * Checks the calculator's helper rules directly, without launching the app: arithmetic and its
 * error text, the comma-separated date list, numeral conversion and formatting, and the boolean
 * inverter. Each fact calls static or extension methods on fixed inputs and compares exact
 * results, so no state is shared between them.
 */
using ArabicCalculator.Common.Converters;
using Xunit;

namespace ArabicCalculator.Tests
{
    public class RuleTests
    {
        [Fact]
        public void CalculateEachOperatorAndItsErrors()
        {
            // Success returns the result with an empty error string.
            Assert.Equal(2.5m, CalculatorHelper.Calculate(5, 2, "÷", out var error));
            Assert.Equal("", error);
            Assert.Equal(10m, CalculatorHelper.Calculate(5, 2, "×", out _));
            Assert.Equal(7m, CalculatorHelper.Calculate(5, 2, "+", out _));
            Assert.Equal(3m, CalculatorHelper.Calculate(5, 2, "-", out _));
            // Division by zero and the overflow of decimal.MaxValue times 2 both return 0 with a
            // non-empty error.
            Assert.Equal(0m, CalculatorHelper.Calculate(5, 0, "÷", out error));
            Assert.Equal("العالم كله💫", error);
            Assert.Equal(0m, CalculatorHelper.Calculate(decimal.MaxValue, 2, "×", out error));
            Assert.Equal("أبقيها بسيطة ", error);
            // An unknown operator also returns 0 but leaves the error empty, so 0 alone does not
            // mark a failure.
            Assert.Equal(0m, CalculatorHelper.Calculate(5, 2, "^", out error));
            Assert.Equal("", error);
        }

        [Fact]
        public void DateListRules()
        {
            Assert.Equal("01/01/2026", CalculatorHelper.InsertDate("01/01/2026", ""));
            Assert.Equal("01/01/2026,01/02/2026", CalculatorHelper.InsertDate("01/02/2026", "01/01/2026"));
            // A date already in a three-item list leaves that list unchanged, but in the two-item
            // list below the same date comes back alone.
            Assert.Equal("01/01/2026,01/02/2026,01/03/2026", CalculatorHelper.InsertDate("01/02/2026", "01/01/2026,01/02/2026,01/03/2026"));
            Assert.Equal("01/02/2026", CalculatorHelper.InsertDate("01/02/2026", "01/01/2026,01/02/2026"));
            // GetLastView returns the list's first item.
            Assert.Equal("01/01/2026", CalculatorHelper.GetLastView("01/01/2026,01/02/2026"));
            Assert.Equal("b,c", CalculatorHelper.RemoveFirstItem("a,b,c"));
        }

        [Fact]
        public void NumeralRules()
        {
            // The comma becomes the Arabic comma and the period becomes a plain comma.
            Assert.Equal("١٢٣٤٥٦٧٨٩٠،,", "1234567890,.".ToArabic());
            Assert.Equal("0123456789", "٠١٢٣٤٥٦٧٨٩".ToEnglish());
            // True drops trailing zeros (1234.500 gives 1,234.5); false keeps the decimal's scale.
            Assert.Equal("1,234.5", 1234.500m.FormatNumber(".", true));
            Assert.Equal("1,234.500", 1234.500m.FormatNumber(".", false));
            Assert.Equal("-2.5", (-2.50m).FormatNumber(".", true));
            Assert.Equal("(-5)", "-5".FormatNegativeNumber(true));
            Assert.Equal("-5", "-5".FormatNegativeNumber());
            Assert.Equal("7", "007".ParseZeros());
            // Leading zeros go, but trailing zeros after the point stay.
            Assert.Equal("0.50", "0.50".ParseZeros());
            Assert.Equal("", "".ParseZeros());
            Assert.Equal(0m, "abc".ToDecimal());
        }

        [Fact]
        public void BooleanInverterInvertsBothWays()
        {
            var inverter = new BooleanInverter();
            Assert.Equal(false, inverter.Convert(true, typeof(bool), null, null));
            Assert.Equal(true, inverter.ConvertBack(false, typeof(bool), null, null));
        }
    }
}
