/*
 * Abstract placer component that keeps the context given to its constructor and returns it from a
 * virtual getter subclasses may override.
 */
using System.Runtime.CompilerServices;
using ALDLXMLSystem.ALR;
using PlacerContext = RevitModelTools.FamilyCopyContext;

namespace PlPlacer
{
	public abstract class ContextBoundBase : PlacerComponent
	{
		private readonly PlacerContext context;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ContextBoundBase(PlacerContext a)
		{
			// Runs before the context is stored, on every construction.
			ProtectionRuntime.Current.Initialize();
			context = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public virtual PlacerContext GetContext()
		{
			return context;
		}
	}
}
