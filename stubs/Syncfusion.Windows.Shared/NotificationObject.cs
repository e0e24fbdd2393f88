// Stand-in for `Syncfusion.Windows.Shared.NotificationObject`: a base class raising PropertyChanged by name or by a
// property expression such as `() => EventLogs`.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Syncfusion.Windows.Shared
{
    public class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(((MemberExpression)propertyExpression.Body).Member.Name);
        }
    }
}
