using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;

namespace Melvemex.ULPlPlacerSystem.Vendor
{
    /// <summary>
    /// The services the dialogs use, as they reach them: what the add-in registered in its service
    /// registry under the default container key.
    /// </summary>
    public sealed class UiManager
    {
        private UiManager()
        {
        }

        public static UiManager Instance { get; } = new UiManager();

        /// <summary>The service registered for <typeparamref name="T"/>; none registered throws KeyNotFoundException.</summary>
        public T GetService<T>() => ServiceRegistry.Instance().Resolve<T>(ContainerKeys.Default);
    }
}
