// Stand-in for Prism 6 (not served): the setup wizard's bootstrapper has `using Prism.Logging;` but uses
// nothing from it. This internal type only makes the namespace exist.
namespace Prism.Logging
{
    internal static class LoggingNamespace
    {
    }
}
