// Stand-in for `Syncfusion.Windows.Controls.Notification.SfBusyIndicator`: a plain control carrying IsBusy.
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Notification")]

namespace Syncfusion.Windows.Controls.Notification
{
    public class SfBusyIndicator : Control
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(SfBusyIndicator));

        /// <summary>
        /// IsBusy shows nothing here, unlike the library, which shows its busy animation while the
        /// value is true.
        /// </summary>
        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }
}
