using System.Runtime.CompilerServices;

namespace RevitModelTools {
	/// <summary>
	/// Pairs one parameter definition with the status it was found to have.
	/// </summary>
	public class ParameterExistenceResult {
		private FamilyParameterDefinition definition;
		private ParameterExistenceItem existence;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FamilyParameterDefinition GetDefinition() { return definition; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefinition(FamilyParameterDefinition value) { definition = value; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterExistenceItem GetExistence() { return existence; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetExistence(ParameterExistenceItem value) { existence = value; }

		/// <summary>
		/// Neither argument is checked, so either may be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterExistenceResult(FamilyParameterDefinition definition, ParameterExistenceItem existence) {
			SetDefinition(definition);
			SetExistence(existence);
		}
	}
}
