using System.Runtime.CompilerServices;

namespace FamilyTypeCreation
{
	public class PlacementDataDeflater
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlacementDataDeflater()
		{
			// This call is the constructor's only work. It is the same static call the column
			// constructors make first.
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}
	}
}
