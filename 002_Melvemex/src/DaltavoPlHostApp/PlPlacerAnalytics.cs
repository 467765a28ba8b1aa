/*
 * Declares an empty public class whose only member is a parameterless constructor marked not to be
 * inlined.
 */
using System.Runtime.CompilerServices;
namespace DaltavoPlHostApp {
    public class PlPlacerAnalytics {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlPlacerAnalytics() {
        }
    }
}
