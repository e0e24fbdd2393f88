/*
 * Models a tree node with a header, a description, icon text and child nodes of the same type. The
 * constructor creates the child collection and listens to its changes, so adding or removing a
 * child refreshes Count. Header, Description, Count and Icon raise PropertyChanged when set, which
 * lets bound tree views update.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace WPFThemeStudio
{
    public class TreeNavigatorModel : System.ComponentModel.INotifyPropertyChanged
    {
        private string header;

        private ObservableCollection<TreeNavigatorModel> models;

        private string _description;

        private string _count;

        private string icon;
    

        public TreeNavigatorModel()
        {
            Models = new ObservableCollection<TreeNavigatorModel>();
            // The handler is attached only to this first collection. Assigning a new collection
            // through Models neither reattaches it nor raises PropertyChanged, so Count then stops
            // tracking the children.
            Models.CollectionChanged += new NotifyCollectionChangedEventHandler(Models_CollectionChanged);
        }

        private void Models_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // With three children Count reads "( 3 )". When the last child is removed, Count is
            // cleared.
            if (Models.Count > 0)
            {
                Count = "( " + Models.Count.ToString() + " )";
               
            }
            else
                Count = null;
        
        }


        public string Header
        {
            get { return header; }
            set { header = value;
            OnPropertyChanged("Header");
            }
        }

        public ObservableCollection<TreeNavigatorModel> Models
        {
            get { return models; }
            set { models = value; }
        }

        public string Description
        {
            get { return _description; }
            set 
            { 
            _description=value;
            OnPropertyChanged("Description");
            }
        }

        public string Count
        {
            get { return _count; }
            set 
            {
                _count = value;
                OnPropertyChanged("Count");
            }
        }

        public string Icon
        {
            get { return icon; }
            set 
            {
                icon = value; 
            OnPropertyChanged("Icon");
            }
        }




        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name) 
        {
           // PropertyChanged is null when nothing listens, so the event is skipped.
           if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
