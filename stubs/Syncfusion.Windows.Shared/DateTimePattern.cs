// Stand-in for `Syncfusion.Windows.Shared.DateTimePattern`: the date-time patterns a date-time column can show.
namespace Syncfusion.Windows.Shared
{
    public enum DateTimePattern
    {
        ShortDate,
        LongDate,
        LongTime,
        ShortTime,
        FullDateTime,
        RFC1123,
        SortableDateTime,
        UniversalSortableDateTime,
        YearMonth,
        MonthDay,
        CustomPattern
    }
}
