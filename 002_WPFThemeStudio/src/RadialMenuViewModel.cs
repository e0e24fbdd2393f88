/*
 * Builds the four options shown by a radial menu preview, each made of a display name and an image
 * file name. The list is created once in the constructor, and the items keep the order in which
 * they are added.
 */
using Syncfusion.Windows.Shared;
using System.Collections.Generic;

namespace WPFThemeStudio
{   
    public class RadialMenuViewModel  : NotificationObject
    {
        private List<RadialMenuModel> options;
        public List<RadialMenuModel> Options
        {
            get { return options; }     
            set { options = value; }
        }

        public RadialMenuViewModel()
        {
            Options = new List<RadialMenuModel>();
            Options.Add(new RadialMenuModel() { Name = "Bold", ImagePath = "bold.png" });
            Options.Add(new RadialMenuModel() { Name = "Cut", ImagePath = "cut.png" });
            Options.Add(new RadialMenuModel() { Name = "Copy", ImagePath = "copy.png" });
            Options.Add(new RadialMenuModel() { Name = "Paste", ImagePath = "paste.png" });
        }
    }
}
