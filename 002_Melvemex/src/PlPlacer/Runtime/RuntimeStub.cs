/*
 * Declares an internal class whose static Initialize method, instance constructor and static
 * constructor all have empty bodies.
 */
using Autodesk.Revit.DB;

namespace PlPlacer.Runtime
{
	internal class RuntimeStub
	{
		private static bool initialized;

		/// <summary>
		/// NoInlining keeps the JIT from folding calls to these empty bodies into their callers, so
		/// each stays a real call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RuntimeStub()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static RuntimeStub()
		{
		}
	}
}
