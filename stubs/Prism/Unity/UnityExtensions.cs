// Stand-in for Prism 6 (not served): RegisterTypeForNavigation, written from the setup wizard's module,
// which registers each screen under its type name so RequestNavigate can resolve it by that name.
using Unity;

namespace Prism.Unity
{
    public static class UnityExtensions
    {
        public static IUnityContainer RegisterTypeForNavigation<T>(this IUnityContainer container, string name = null)
        {
            return container.RegisterType(typeof(object), typeof(T), name ?? typeof(T).Name);
        }
    }
}
