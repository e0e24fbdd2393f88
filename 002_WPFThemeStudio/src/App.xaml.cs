using Syncfusion.Licensing;
using System.Windows;

namespace WPFThemeStudio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            SyncfusionLicenseProvider.ValidateLicense(Platform.WPF);
        }

    }
}
