using System;
using System.Runtime.CompilerServices;

namespace Melvemex.PlPlacer.Shared.ErrorHandling
{
    /// <summary>
    /// Translation exception.
    /// </summary>
    public class TranslationException : Exception
    {
        /// <inheritdoc/>
        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TranslationException(string message) : base(message)
        {
        }
    }
}
