using System.Linq;

namespace Newtonsoft.Json.Utilities
{
    /// <summary>
    /// Represents a method that can be called via reflection.
    /// </summary>
    /// <param name="target">The target to invoke the method on.</param>
    /// <param name="args">The parameter arguments to call the method with.</param>
    /// <returns>The return value from the method.</returns>
    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
