/*
 * Sets up a demo page of Syncfusion controls. The constructor loads the XAML, wires size, menu and
 * scroll handlers, and fills the schedule with two recurring sample appointments that start on the
 * first day of a month derived from today. Size handlers keep the inner grid, schedule and data
 * grid widths in step with their containers, and the selection menu is reopened whenever it
 * closes. Scroll changes that happen while the pointer is outside the page are reset to the top.
 * Radio buttons switch the schedule view by their Name, and check list box selections are
 * forwarded to the view model's command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Syncfusion.UI.Xaml.Schedule;
using System.Timers;
using System.Windows.Media.Effects;

namespace WPFThemeStudio
{
    /// <summary>
    /// Interaction logic for Syncfusion_Controls.xaml
    /// </summary>
    public partial class Syncfusion_Controls : UserControl
    {
        public Syncfusion_Controls()
        {
            GameCollect.GameCollections();
            this.InitializeComponent();
            this.selectionmenu.Closed += new RoutedEventHandler(selectionmenu_Closed);
            this.mainGrid.SizeChanged += new SizeChangedEventHandler(mainGrid_SizeChanged);
            this.chart1.SizeChanged += new SizeChangedEventHandler(chart1_SizeChanged);
            DateTime currentDate = DateTime.Now;
            //// code fragment for getting the previous month
            if (currentDate.Month == 12)
            {
                currentDate = currentDate.AddMonths(-1);
            }
            ////code fragment for getting the next month
            else if (currentDate.Month == 1)
            {
                currentDate = currentDate.AddMonths(1);
            }
            // Month - 1 gives the start month, and the January shift above keeps it from being 0,
            // which the DateTime constructor rejects. For example, March gives February 1; January
            // becomes February, so the start is January 1; December becomes November, so the start
            // is October 1.
            DateTime startDate = new DateTime(currentDate.Year, currentDate.Month - 1, 1, 0, 0, 0);
            ScheduleAppointmentCollection appointmentcollection = new ScheduleAppointmentCollection();
            this.Schedule.Appointments = appointmentcollection;
            ScheduleAppointment appointment1 = new ScheduleAppointment();
            appointment1.Subject = "Doctor Appointment";
            appointment1.Notes = "Weekly Recurrence";
            appointment1.Location = "Global Hospital";
            appointment1.StartTime = startDate;
            appointment1.EndTime = startDate.AddHours(4);
            appointment1.AppointmentBackground = new SolidColorBrush(Color.FromArgb(255, 162, 193, 57));
            RecurrenceProperties property = new RecurrenceProperties();
            property.RecurrenceType = RecurrenceType.Weekly;
            property.WeeklyEveryNWeeks = 1;
            property.IsWeeklyMonday = true;
            property.IsRangeRecurrenceCount = true;
            property.IsRangeNoEndDate = false;
            property.IsRangeEndDate = false;
            property.RangeRecurrenceCount = 4;
            // The rule is generated from the weekly settings and the appointment's times: every
            // week on Monday, ending after four occurrences instead of at an end date.
            appointment1.RecurrenceRule = ScheduleHelper.RRuleGenerator(property, appointment1.StartTime, appointment1.EndTime);
            appointment1.IsRecursive = true;
            appointmentcollection.Add(appointment1);
            ScheduleAppointment appointment2 = new ScheduleAppointment();
            appointment2.Subject = "Wedding Anniversary";
            appointment2.Notes = "Yearly Recurrence";
            appointment2.Location = "Home";
            appointment2.StartTime = startDate;
            appointment2.EndTime = startDate.AddHours(4);
            appointment2.AppointmentBackground = new SolidColorBrush(Color.FromArgb(255, 0, 171, 169));
            // Built by hand from today's day and month rather than from startDate: three yearly
            // occurrences on today's calendar day.
            appointment2.RecurrenceRule = "FREQ=YEARLY;COUNT=3;BYMONTHDAY=" + DateTime.Now.Day.ToString() + ";BYMONTH=" + DateTime.Now.Month.ToString();
            appointment2.IsRecursive = true;
            appointmentcollection.Add(appointment2);
            this.scrollViewer.Loaded += new RoutedEventHandler(scrollViewer_Loaded);
        }
        void mainGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A main grid 800 wide makes subGrid 770 and the schedule 740, leaving margins inside
            // the grid.
            this.subGrid.Width = e.NewSize.Width - 30;
            this.Schedule.Width = e.NewSize.Width - 60;

        }
        void selectionmenu_Closed(object sender, RoutedEventArgs e)
        {
            // Reopening on every close keeps the menu permanently shown.
            this.selectionmenu.IsOpen = true;
        }


        void chart1_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the data grid exactly as wide as the chart.
            this.datagrid1.Width = e.NewSize.Width;
        }
        void scrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding leaves a single subscription if Loaded fires again, for
            // example when the control re-enters the visual tree.
            this.scrollViewer.ScrollChanged -= this.scrollViewer_ScrollChanged;
            this.scrollViewer.ScrollChanged += this.scrollViewer_ScrollChanged;

        }

        void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // A scroll change while the pointer is over neither the grid nor the scroll viewer
            // snaps back to the top; scrolling with the mouse over the content is kept.
            if (!this.mainGrid.IsMouseOver && !scrollViewer.IsMouseOver)
            {
                scrollViewer.ScrollToHome();
            }
        }

        private void CheckListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected items collection is passed to the command of the CheckListBoxVM set as
            // the list box's DataContext.
            var checkListBox = sender as ListBox;
            (checkListBox.DataContext as CheckListBoxVM).SelectionChangedCommand.Execute(checkListBox.SelectedItems);
        }

        private void Day_OnClick(object sender, RoutedEventArgs e)
        {
            var radioButton = sender as RadioButton;
            // The button's Name chooses the view; "TimeLine" maps to TimelineDay, and any name not
            // listed leaves the view unchanged.
            switch (radioButton.Name)
            {
                case "Day":
                    Schedule.ScheduleType = ScheduleType.Day;
                    break;

                case "Week":
                    Schedule.ScheduleType = ScheduleType.Week;
                    break;

                case "WorkWeek":
                    Schedule.ScheduleType = ScheduleType.WorkWeek;
                    break;

                case "Month":
                    Schedule.ScheduleType = ScheduleType.Month;
                    break;

                case "TimeLine":
                    Schedule.ScheduleType = ScheduleType.TimelineDay;
                    break;
            }
        }
    }

}
