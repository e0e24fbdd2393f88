/*
 * Exposes a list of TreeNavigatorModel items for a tree navigator preview. The constructor only
 * creates the list, so Models is never null but starts out empty.
 */
using System.Collections.Generic;
using Syncfusion.Windows.Shared;

namespace WPFThemeStudio
{
    public class TreeNavigatorVM : NotificationObject
    {
        private List<TreeNavigatorModel> models;
        public List<TreeNavigatorModel> Models
        {
            get { return models; }
            set { models = value; }
        }

        public TreeNavigatorVM()
        {
            Models = new List<TreeNavigatorModel>();
        }
    }
}
