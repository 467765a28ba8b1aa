/*
 * Exception thrown by TryHasAllChangesFromCentral, keeping the failure from the central-model
 * query as its inner exception.
 */
using System;
using System.Runtime.CompilerServices;

namespace PlPlacer.Worksharing
{
    public class WorksharingException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorksharingException(string a, Exception b)
          : base(a, b)
        {
        }
    }
}
