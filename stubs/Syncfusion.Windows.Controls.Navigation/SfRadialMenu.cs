// Stand-in for `Syncfusion.Windows.Controls.Navigation.SfRadialMenu`: a plain items control with IsOpen; setting
// IsOpen to false raises the Closed routed event.
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Navigation")]

namespace Syncfusion.Windows.Controls.Navigation
{
    public class SfRadialMenu : ItemsControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(SfRadialMenu), new PropertyMetadata(false, OnIsOpenChanged));

        public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SfRadialMenu));

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Closing is the only change that raises an event here; the library also raises Opened
            // when the menu opens.
            if (!(bool)e.NewValue)
                ((SfRadialMenu)d).RaiseEvent(new RoutedEventArgs(ClosedEvent));
        }
    }
}
