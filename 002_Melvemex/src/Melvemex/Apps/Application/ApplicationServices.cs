using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;

namespace Melvemex.Apps.Application
{
    /// <summary>
    /// The application's services: what the add-in registered in its service registry under the
    /// default container key.
    /// </summary>
    public sealed class ApplicationServices
    {
        /// <summary>The service registered for <typeparamref name="T"/>; none registered throws KeyNotFoundException.</summary>
        public T GetRequiredService<T>() => ServiceRegistry.Instance().Resolve<T>(ContainerKeys.Default);
    }
}
