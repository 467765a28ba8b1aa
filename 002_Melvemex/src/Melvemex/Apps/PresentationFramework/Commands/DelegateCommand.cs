using System;

namespace Melvemex.Apps.PresentationFramework.Commands
{
    /// <summary>
    /// Command over an action with or without the command parameter, and an optional can-execute
    /// check.
    /// </summary>
    public class DelegateCommand : IDelegateCommand
    {
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
            : this(execute == null ? null : new Action<object>(_ => execute()), canExecute)
        {
        }

        public DelegateCommand(Action<object> execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute(parameter);
    }
}
