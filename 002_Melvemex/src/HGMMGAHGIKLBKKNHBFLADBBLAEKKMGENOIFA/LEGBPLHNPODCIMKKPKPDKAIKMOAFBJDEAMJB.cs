using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA
{
    /// <summary>
    /// Message boxes of the add-in (resolved under the container key by the placer and the
    /// ribbon): text, caption, buttons and image; the answer is the button pressed.
    /// </summary>
    public interface IMessageBoxProvider
    {
        MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton buttons, MessageBoxImage image);
    }

    /// <summary>
    /// Shows message boxes owned by a native window (Revit's main window handle), so that they stay
    /// in front of it. The WPF button, image and result values are the Win32 ones.
    /// </summary>
    public class LEGBPLHNPODCIMKKPKPDKAIKMOAFBJDEAMJB : IMessageBoxProvider
    {
        private readonly nint ownerHandle;

        [DllImport("USER32.DLL", EntryPoint = "MessageBoxW", CharSet = CharSet.Unicode)]
        private static extern int MessageBox(IntPtr hWnd, string text, string caption, uint type);

        public LEGBPLHNPODCIMKKPKPDKAIKMOAFBJDEAMJB(nint ownerHandle)
        {
            this.ownerHandle = ownerHandle;
        }

        /// <summary>The window that owns the boxes shown here.</summary>
        protected nint OwnerHandle
        {
            get { return ownerHandle; }
        }

        /// <summary>The dialogs this owner has open (the subscription dialogs add and remove theirs).</summary>
        protected readonly System.Collections.Generic.List<Window> DMPDDJFMKNJAABMBEPCELPLMFLJMAELPPEGC = new System.Collections.Generic.List<Window>();

        /// <summary>Makes the owner window the native owner of a WPF dialog.</summary>
        protected void JHNJHGNPAAPLGEMPHKBJHJLLKCCICKEGHDDM(Window window)
        {
            new System.Windows.Interop.WindowInteropHelper(window).Owner = ownerHandle;
        }

        public virtual MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            return (MessageBoxResult)MessageBox(ownerHandle, text, caption, (uint)buttons | (uint)image);
        }
    }
}
