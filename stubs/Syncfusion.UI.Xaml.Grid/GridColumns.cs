// Stand-in for the column classes of the `Syncfusion.UI.Xaml.Grid` namespace: plain classes holding the settings
// the exporters and GridFormatConversionHelper read. Number settings start from the current culture.
using System.Globalization;
using System.Windows.Data;
using Syncfusion.Windows.Shared;

namespace Syncfusion.UI.Xaml.Grid
{
    /// <summary>
    /// These columns are plain objects in this stub, so none of their settings can be the target of
    /// a binding or raise a change notice, unlike the library's columns, which are dependency
    /// objects.
    /// </summary>
    public abstract class GridColumnBase
    {
        private BindingBase valueBinding;
        private BindingBase displayBinding;

        public string MappingName { get; set; }

        public string HeaderText { get; set; }

        /// <summary>The column's width in pixels; NaN until set.</summary>
        public double ActualWidth { get; set; } = double.NaN;

        /// <summary>The binding of the cell value; a binding to MappingName unless set.</summary>
        public BindingBase ValueBinding
        {
            get { return valueBinding ?? (valueBinding = new Binding(MappingName)); }
            set { valueBinding = value; }
        }

        /// <summary>The binding of the shown text; the value binding unless set.</summary>
        public BindingBase DisplayBinding
        {
            get { return displayBinding ?? ValueBinding; }
            set { displayBinding = value; }
        }
    }

    public abstract class GridColumn : GridColumnBase
    {
    }

    public class GridTextColumn : GridColumn
    {
    }

    public class GridDateTimeColumn : GridColumn
    {
        public DateTimePattern Pattern { get; set; }

        public DateTimeFormatInfo DateTimeFormat { get; set; } = DateTimeFormatInfo.CurrentInfo;

        public string CustomPattern { get; set; }
    }

    public class GridNumericColumn : GridColumn
    {
        private static readonly NumberFormatInfo Info = NumberFormatInfo.CurrentInfo;

        public int NumberDecimalDigits { get; set; } = Info.NumberDecimalDigits;

        public string NumberDecimalSeparator { get; set; } = Info.NumberDecimalSeparator;

        public string NumberGroupSeparator { get; set; } = Info.NumberGroupSeparator;

        public int NumberNegativePattern { get; set; } = Info.NumberNegativePattern;
    }

    public class GridCurrencyColumn : GridColumn
    {
        private static readonly NumberFormatInfo Info = NumberFormatInfo.CurrentInfo;

        public int CurrencyDecimalDigits { get; set; } = Info.CurrencyDecimalDigits;

        public string CurrencyDecimalSeparator { get; set; } = Info.CurrencyDecimalSeparator;

        public string CurrencyGroupSeparator { get; set; } = Info.CurrencyGroupSeparator;

        public int CurrencyNegativePattern { get; set; } = Info.CurrencyNegativePattern;

        public int CurrencyPositivePattern { get; set; } = Info.CurrencyPositivePattern;

        public string CurrencySymbol { get; set; } = Info.CurrencySymbol;
    }

    public class GridPercentColumn : GridColumn
    {
        private static readonly NumberFormatInfo Info = NumberFormatInfo.CurrentInfo;

        public int PercentDecimalDigits { get; set; } = Info.PercentDecimalDigits;

        public string PercentDecimalSeparator { get; set; } = Info.PercentDecimalSeparator;

        public string PercentGroupSeparator { get; set; } = Info.PercentGroupSeparator;

        public int PercentNegativePattern { get; set; } = Info.PercentNegativePattern;

        public int PercentPositivePattern { get; set; } = Info.PercentPositivePattern;

        public string PercentSymbol { get; set; } = Info.PercentSymbol;
    }

    public class GridMaskColumn : GridColumn
    {
        public string Mask { get; set; }
    }

    public class GridTimeSpanColumn : GridColumn
    {
        public string Format { get; set; } = "hh:mm:ss";
    }
}
