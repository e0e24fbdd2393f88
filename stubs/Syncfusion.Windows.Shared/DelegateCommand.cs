// Stand-in for `Syncfusion.Windows.Shared.DelegateCommand<T>`: a command that hands its parameter to an action.
using System;
using System.Windows.Input;

namespace Syncfusion.Windows.Shared
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public DelegateCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        /// <summary>Never raised: the command can always run.</summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }
}
