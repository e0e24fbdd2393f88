/*
 * Wraps one name string in a field-backed property without change notification.
 */
namespace WPFThemeStudio
{
    public class CheckListBoxModel
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

    }
}
