/*
 * Exercises GridFormatConversionHelper.ConvertNumberFormatToExcel on each kind of grid column and
 * compares the Excel number format it returns with a fixed expected string. The column kinds
 * covered are date-time patterns, numeric and currency digits with their negative sections,
 * percent symbols, mask placeholders, time-span fractions and the General fallback. Each column is
 * built with only the settings its case needs.
 */
using System.Globalization;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.Windows.Shared;
using Xunit;

namespace Tests
{
    public class GridFormatConversionHelperTests
    {
        private static string Format(GridColumnBase column)
        {
            return GridFormatConversionHelper.ConvertNumberFormatToExcel(column);
        }

        [Fact]
        public void DateTimeColumnsTakeThePatternOfTheirFormatInfo()
        {
            // The invariant culture's format info keeps the expected patterns the same on every
            // machine, whatever its current culture.
            var info = CultureInfo.InvariantCulture.DateTimeFormat;
            Assert.Equal(info.LongDatePattern, Format(new GridDateTimeColumn { Pattern = DateTimePattern.LongDate, DateTimeFormat = info }));
            Assert.Equal("yyyy/MM", Format(new GridDateTimeColumn { Pattern = DateTimePattern.CustomPattern, CustomPattern = "yyyy/MM", DateTimeFormat = info }));
            // 99 names no DateTimePattern member, so this case expects the fallback to the short
            // date pattern.
            Assert.Equal(info.ShortDatePattern, Format(new GridDateTimeColumn { Pattern = (DateTimePattern)99, DateTimeFormat = info }));
        }

        [Fact]
        public void NumericColumnsGetDigitsAndTheirNegativeSection()
        {
            // .NET negative pattern 0 is (n) and pattern 4 is n -, so the first case expects a
            // parenthesised section and the second a trailing " -". The "_)" on the positive side
            // pads it to line up with the closing parenthesis.
            Assert.Equal("0.000_);(0.000)", Format(new GridNumericColumn { NumberDecimalDigits = 3, NumberNegativePattern = 0 }));
            Assert.Equal("0_);0 -", Format(new GridNumericColumn { NumberDecimalDigits = 0, NumberNegativePattern = 4 }));
        }

        [Fact]
        public void CurrencyColumnsPlaceTheSymbolByTheirPatterns()
        {
            // Pattern pairs 0/0 ($n and ($n)) and 3/8 (n $ and -n $) put the bracketed symbol
            // before and after the digits. Two decimal digits give #,##0.00, and zero digits give
            // #,##0.
            Assert.Equal("[$$]#,##0.00_);([$$]#,##0.00)", Format(new GridCurrencyColumn { CurrencyDecimalDigits = 2, CurrencySymbol = "$", CurrencyPositivePattern = 0, CurrencyNegativePattern = 0 }));
            Assert.Equal("#,##0 [$€]_);-#,##0 [$€]", Format(new GridCurrencyColumn { CurrencyDecimalDigits = 0, CurrencySymbol = "€", CurrencyPositivePattern = 3, CurrencyNegativePattern = 8 }));
        }

        [Fact]
        public void PercentColumnsPlaceTheSymbolByTheirPatterns()
        {
            // Patterns 1/1 are n% and -n%, so both sections expect the symbol right after the
            // digits.
            Assert.Equal("0.0[$%]_);-0.0[$%]", Format(new GridPercentColumn { PercentDecimalDigits = 1, PercentSymbol = "%", PercentPositivePattern = 1, PercentNegativePattern = 1 }));
        }

        [Fact]
        public void MaskColumnsTurnDigitPlaceholdersIntoZeros()
        {
            // Both 9 and # are expected to become 0, the parentheses and space to stay, and the
            // colon to turn into a dot. A column with no mask stays General.
            Assert.Equal("(000) 00.00", Format(new GridMaskColumn { Mask = "(999) ##:##" }));
            Assert.Equal("General", Format(new GridMaskColumn()));
        }

        [Fact]
        public void TimeSpanColumnsTurnFractionDigitsIntoZeros()
        {
            // Each z becomes a 0, but "zzzz" still expects only three, so the fraction stops at
            // thousandths.
            Assert.Equal("hh:mm:ss.00", Format(new GridTimeSpanColumn { Format = "hh:mm:ss.zz" }));
            Assert.Equal("hh:mm:ss.000", Format(new GridTimeSpanColumn { Format = "hh:mm:ss.zzzz" }));
        }

        [Fact]
        public void OtherColumnsStayGeneral()
        {
            Assert.Equal("General", Format(new GridTextColumn()));
        }
    }
}
