/*
 * Non-generic IList that also exposes its underlying collection as an object.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
    internal interface IWrappedCollection : IList
    {
        object UnderlyingCollection { get; }
    }
}
