/*
 * The framework-controls preview page: a few standard WPF controls for the MS Control dictionary to style.
 */
using System.Windows.Controls;

namespace WPFThemeStudio
{
    /// <summary>
    /// Interaction logic for MS_Control.xaml
    /// </summary>
    public partial class MS_Control : UserControl
    {
        public MS_Control()
        {
            InitializeComponent();
        }
    }
}
