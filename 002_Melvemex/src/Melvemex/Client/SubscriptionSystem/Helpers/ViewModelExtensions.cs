using Melvemex.Apps.PresentationFramework.MVVM;
using Melvemex.AppsStore.Interop;

namespace Melvemex.Client.SubscriptionSystem.Helpers
{
    internal static class ViewModelExtensions
    {
        /// <summary>
        /// Bound to the window's ContentRendered with the window as parameter: drops the title-bar
        /// icon once the window handle exists.
        /// </summary>
        internal static void OnContentRendered(this BaseViewModel viewModel, object window)
        {
            HwndSourceHelper.RemoveIcon(window);
        }
    }
}
