using System.Windows.Input;

namespace Melvemex.Apps.PresentationFramework.Commands
{
    /// <summary>A command of the settings view (implemented by DelegateCommand).</summary>
    public interface IDelegateCommand : ICommand
    {
    }
}
