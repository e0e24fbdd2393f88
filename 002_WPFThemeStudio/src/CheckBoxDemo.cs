/*
 * Builds the list of themes for a list box from Input\ThemesList.xml under the working directory.
 * ListBoxVM's constructor walks every Themes element and turns each child element that has
 * attributes into a ListContent. Each ListContent holds that element's Name and a bitmap loaded
 * from its ImagePath, and the results are exposed through Contents. ListContent raises
 * PropertyChanged on every property set, and EllipseFillConverter passes bound values through
 * unchanged in both directions.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace WPFThemeStudio
{
    public class ListBoxVM
    {
        private ObservableCollection<ListContent> contents;
        public ListBoxVM()
        {
            Contents = new ObservableCollection<ListContent>();
            XmlDocument xmlDoc = new XmlDocument();
            // The path is built from the process's current directory, not the executable's folder,
            // so starting the app from elsewhere changes which file is read; a missing file makes
            // Load throw and no view model is built.
            xmlDoc.Load(System.IO.Directory.GetCurrentDirectory() + "\\Input\\ThemesList.xml");
            int count = 0;
            XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Themes");
            for (count = 0; count <= xmlNodeList.Count - 1; count++)
            {
                foreach (Object obj in xmlNodeList[count].ChildNodes)
                {
                    XmlElement element = obj as XmlElement;
                    string name = null;
                    string image = null;
                    // Comments, text and other non-element children give null from the as-cast and
                    // are skipped, as are elements with no attributes.
                    if (element != null && element.Attributes.Count > 0)
                    {
                        foreach (XmlNode xmlNode in element.Attributes)
                        {
                            // Attribute names are matched case-sensitively, other attributes are
                            // ignored, and if one repeats, its last value wins.
                            if (xmlNode.Name.Equals("Name"))
                            {
                                name = xmlNode.Value.ToString();
                            }
                            else if (xmlNode.Name.Equals("ImagePath"))
                            {
                                // ImagePath is taken as relative to the current directory: a value
                                // Images\a.png under working directory D becomes D\Images\a.png.
                                image = System.IO.Directory.GetCurrentDirectory() + "\\" + xmlNode.Value.ToString();
                            }
                        }
                        // An element with attributes but no ImagePath leaves image null, and the
                        // Uri constructor then throws, ending the constructor; a missing Name just
                        // leaves Name null.
                        Contents.Add(new ListContent { Name = name, Images = new System.Windows.Media.Imaging.BitmapImage(new Uri(image, UriKind.RelativeOrAbsolute)) });
                    }
                }
            }
        }
        public ObservableCollection<ListContent> Contents
        {
            get
            {
                return contents;
            }
            set
            {
                contents = value;
                OnPropertyChanged("Contents");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }

    public class ListContent : System.ComponentModel.INotifyPropertyChanged
    {
        private string name;
        private System.Windows.Media.Imaging.BitmapImage image;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                // Raised on each set, even when the new value equals the old one.
                OnPropertyChanged("Name");
            }
        }

        public System.Windows.Media.Imaging.BitmapImage Images
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
                OnPropertyChanged("Images");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string names)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(names));
            }
        }
    }

    public class EllipseFillConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
        {
            // Both directions hand the value back as is, so the binding sees the source value
            // unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
