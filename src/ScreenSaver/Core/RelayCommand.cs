using System;
using System.Windows.Input;

namespace GarraRen.ScreenSaver.Core
{
    /// <summary>A command that runs an action and can always run.</summary>
    public class RelayCommand : ICommand
    {
        readonly Action execute;

        public RelayCommand(Action execute)
        {
            this.execute = execute;
        }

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
            execute();
        }
    }
}
