using System.Collections;

namespace Newtonsoft.Json.Utilities
{
    /// <summary>
    /// Represents a wrapped IDictionary.
    /// </summary>
    internal interface IWrappedDictionary : IDictionary
    {
        /// <summary>
        /// Gives the wrapped dictionary itself rather than this wrapper.
        /// </summary>
        object UnderlyingDictionary { get; }
    }
}
