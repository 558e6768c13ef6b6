// Stand-in for the commands of Symenex.Common.WPF, the maker's WPF library (can't be had).
using System;
using System.Windows.Input;

namespace Symenex.Common.WPF.ICommands
{
    public class EECommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public EECommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }

    public class EECommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public EECommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
