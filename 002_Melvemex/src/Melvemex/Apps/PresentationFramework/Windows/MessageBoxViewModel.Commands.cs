using Melvemex.Apps.PresentationFramework.Commands;

namespace Melvemex.Apps.PresentationFramework.Windows
{
    /// <summary>Backing fields of the button commands (the part of the class that holds them).</summary>
    public sealed partial class MessageBoxViewModel
    {
        private Command czf;
        private Command czp;
        private Command czr;
        private Command czs;
        private Command czw;
    }
}
