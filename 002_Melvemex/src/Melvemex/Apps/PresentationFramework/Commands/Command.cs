using System;

namespace Melvemex.Apps.PresentationFramework.Commands
{
    /// <summary>The message box's button command: an action and an optional can-execute check.</summary>
    public class Command : DelegateCommand
    {
        public Command(Action execute, Func<bool> canExecute)
            : base(execute, canExecute)
        {
        }
    }
}
