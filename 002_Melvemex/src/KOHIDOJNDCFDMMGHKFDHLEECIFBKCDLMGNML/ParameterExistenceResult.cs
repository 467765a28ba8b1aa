using System.Runtime.CompilerServices;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML {
	/// <summary>
	/// Pairs one parameter definition with the status it was found to have.
	/// </summary>
	public class ParameterExistenceResult {
		private MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD definition;
		private ParameterExistenceItem existence;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD GetDefinition() { return definition; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefinition(MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD value) { definition = value; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterExistenceItem GetExistence() { return existence; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetExistence(ParameterExistenceItem value) { existence = value; }

		/// <summary>
		/// Neither argument is checked, so either may be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterExistenceResult(MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD definition, ParameterExistenceItem existence) {
			SetDefinition(definition);
			SetExistence(existence);
		}
	}
}
