// Stand-in for Prism 6 (not served): DelegateCommand and DelegateCommand<T>, written from the setup
// wizard's callers (all typed as ICommand; none calls RaiseCanExecuteChanged, so CanExecuteChanged never fires,
// as in Prism 6 when it is not raised).
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        readonly Action _executeMethod;
        readonly Func<bool> _canExecuteMethod;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true) { }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            if (executeMethod == null) throw new ArgumentNullException(nameof(executeMethod));
            if (canExecuteMethod == null) throw new ArgumentNullException(nameof(canExecuteMethod));
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) { return _canExecuteMethod(); }

        public void Execute(object parameter) { _executeMethod(); }
    }

    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> _executeMethod;
        readonly Func<T, bool> _canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, o => true) { }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            if (executeMethod == null) throw new ArgumentNullException(nameof(executeMethod));
            if (canExecuteMethod == null) throw new ArgumentNullException(nameof(canExecuteMethod));
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) { return _canExecuteMethod((T)parameter); }

        public void Execute(object parameter) { _executeMethod((T)parameter); }
    }
}
