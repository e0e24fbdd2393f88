// Stand-in for `Syncfusion.UI.Xaml.Schedule.SfSchedule` and `ScheduleType`: a plain scheduler control holding its
// appointments and the kind of view it shows.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Schedule")]

namespace Syncfusion.UI.Xaml.Schedule
{
    public class SfSchedule : System.Windows.Controls.Control
    {
        public ScheduleAppointmentCollection Appointments { get; set; }

        public ScheduleType ScheduleType { get; set; }
    }

    public enum ScheduleType
    {
        Day,
        Week,
        WorkWeek,
        Month,
        TimelineDay
    }
}
