// Stand-in for `Syncfusion.UI.Xaml.Schedule.ScheduleAppointment` and `ScheduleAppointmentCollection`: an appointment
// of the scheduler (a plain data class) and the collection the scheduler shows.
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Syncfusion.UI.Xaml.Schedule
{
    public class ScheduleAppointment
    {
        public string Subject { get; set; }

        public string Notes { get; set; }

        public string Location { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public Brush AppointmentBackground { get; set; }

        /// <summary>An RFC 5545 recurrence rule such as FREQ=WEEKLY;INTERVAL=1;BYDAY=MO;COUNT=4.</summary>
        public string RecurrenceRule { get; set; }

        public bool IsRecursive { get; set; }
    }

    public class ScheduleAppointmentCollection : ObservableCollection<ScheduleAppointment>
    {
    }
}
