using System;
using Commands;

namespace DialogCommands
{
    /// <summary>The dialogs' command: <see cref="RelayCommand"/> over an action and its can-execute check.</summary>
    public class DialogCommand : RelayCommand
    {
        public DialogCommand(Action execute, Func<bool> canExecute)
            : base(execute, canExecute)
        {
        }
    }
}
