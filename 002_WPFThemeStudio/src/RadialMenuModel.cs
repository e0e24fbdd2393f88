/*
 * Describes one radial menu item by its name, image path and ICommand.
 */
using System.Windows.Input;

namespace WPFThemeStudio
{
    public class RadialMenuModel
    {
        public string Name { get; set; }
        public string ImagePath { get; set; }
        public ICommand Command { get; set; }
    }
}
