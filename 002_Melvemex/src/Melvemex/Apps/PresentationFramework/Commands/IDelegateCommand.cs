using System.Windows.Input;

namespace Melvemex.Apps.PresentationFramework.Commands
{
    /// <summary>A command whose can-execute state can be re-queried by its owner.</summary>
    public interface IDelegateCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }
}
