/*
 * Backs a check list box preview with two country items and a running log of selection changes.
 * The constructor creates the items, an empty log, and a DelegateCommand that routes each
 * selection change to SelectionChanged, which appends one line to EventLogs.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Syncfusion.Windows.Shared;
using System;

namespace WPFThemeStudio
{
    class CheckListBoxVM : NotificationObject
    {
        private ICommand selectionChangedCommand;

        ObservableCollection<string> eventLogs;

        ObservableCollection<CheckListBoxModel> items;

        public CheckListBoxVM()
        {
            items = new ObservableCollection<CheckListBoxModel>()
                {
                   new CheckListBoxModel(){Name="Mexico"},
                    new CheckListBoxModel(){Name="Canada"}
                };
            eventLogs = new ObservableCollection<string>();
            SelectionChangedCommand=new DelegateCommand<Object>(SelectionChanged);
               
        }
        public ICommand SelectionChangedCommand
        {
            get { return selectionChangedCommand; }
            set { selectionChangedCommand = value; }
        }

        /// <summary>
        /// The parameter is read as an IList of CheckListBoxModel. If it is anything else, no names
        /// are gathered, but an entry is still logged. Each name is followed by a comma; for
        /// example, selecting both items logs "Selection Changed :  Mexico,Canada,".
        /// </summary>
        public void SelectionChanged(Object param)
        {
            string names = "";
            IList list = param as IList;
            if (list != null)
            {
                foreach (CheckListBoxModel item in list)
                {
                    names = names + item.Name + ",";
                }
            }
            EventLogs.Add("Selection Changed :  " + names);
        }

        public ObservableCollection<string> EventLogs
        {
            get
            {
                return eventLogs;
            }
            set
            {
                eventLogs = value;
                // A change is raised only when the whole collection is replaced. Single added
                // entries notify through the ObservableCollection itself.
                RaisePropertyChanged(() => EventLogs);
            }
        }

        public ObservableCollection<CheckListBoxModel> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
