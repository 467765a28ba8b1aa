using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

namespace Melvemex.UIPlPlacer.Shared.UL.CommandManager
{
    /// <summary>
    /// The add-in's service registry as the selector controls reach it: services registered by
    /// type, or by type under a binding key, in the one GOHLLIOH….ServiceRegistry instance.
    /// </summary>
    public sealed class IoCKernel
    {
        private static readonly IoCKernel Kernel = new IoCKernel();

        private IoCKernel()
        {
        }

        public static IoCKernel Instance => Kernel;

        /// <summary>The service registered for <typeparamref name="T"/>; none registered throws KeyNotFoundException.</summary>
        public T Get<T>() => ServiceRegistry.Instance().Resolve<T>();

        /// <summary>The service registered for <typeparamref name="T"/> under the binding key.</summary>
        public T Get<T>(string bindingKey) => ServiceRegistry.Instance().Resolve<T>(bindingKey);
    }
}
