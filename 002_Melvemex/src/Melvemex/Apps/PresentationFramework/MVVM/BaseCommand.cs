using System;
using Commands;

namespace Melvemex.Apps.PresentationFramework.MVVM
{
    /// <summary>
    /// Command of the dialog view models over an action that takes the command parameter; always
    /// executable.
    /// </summary>
    public class BaseCommand : RelayCommand
    {
        public BaseCommand(Action<object> execute) : base(execute)
        {
        }
    }
}
