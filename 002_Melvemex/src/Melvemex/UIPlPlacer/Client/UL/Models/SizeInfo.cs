/*
 * Wraps a WPF Size in an object that sets it once in the constructor and exposes it read-only.
 */
using System.Windows;
using System.Runtime.CompilerServices;

namespace Melvemex.UIPlPlacer.Client.UL.Models
{
    public class SizeInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SizeInfo(System.Windows.Size size)
        {
            Size = size;
        }

        public System.Windows.Size Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            // Only code inside this class can assign Size, and the constructor is the only place
            // here that does.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}
