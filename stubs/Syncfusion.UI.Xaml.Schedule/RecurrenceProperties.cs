// Stand-in for `Syncfusion.UI.Xaml.Schedule.RecurrenceProperties`, `RecurrenceType` and `ScheduleHelper`: the
// settings of a recurring appointment and the RRULE text made from them.
using System;
using System.Collections.Generic;

namespace Syncfusion.UI.Xaml.Schedule
{
    public enum RecurrenceType
    {
        Weekly
    }

    public class RecurrenceProperties
    {
        public RecurrenceType RecurrenceType { get; set; }

        public int WeeklyEveryNWeeks { get; set; }

        public bool IsWeeklyMonday { get; set; }

        public bool IsRangeRecurrenceCount { get; set; }

        public int RangeRecurrenceCount { get; set; }

        public bool IsRangeNoEndDate { get; set; }

        public bool IsRangeEndDate { get; set; }
    }

    public static class ScheduleHelper
    {
        /// <summary>
        /// The RRULE text of the members of properties that are set, in the order FREQ, INTERVAL, BYDAY, COUNT: for
        /// example FREQ=WEEKLY;INTERVAL=1;BYDAY=MO;COUNT=4. No end date is modelled, so IsRangeEndDate adds nothing,
        /// and the appointment's start and end times are not part of the rule.
        /// </summary>
        public static string RRuleGenerator(RecurrenceProperties properties, DateTime startTime, DateTime endTime)
        {
            List<string> parts = new List<string> { "FREQ=" + properties.RecurrenceType.ToString().ToUpperInvariant() };
            if (properties.WeeklyEveryNWeeks > 0)
                parts.Add("INTERVAL=" + properties.WeeklyEveryNWeeks);
            if (properties.IsWeeklyMonday)
                parts.Add("BYDAY=MO");
            if (properties.IsRangeRecurrenceCount)
                parts.Add("COUNT=" + properties.RangeRecurrenceCount);
            return string.Join(";", parts);
        }
    }
}
