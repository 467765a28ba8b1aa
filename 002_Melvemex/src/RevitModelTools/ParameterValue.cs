using System;
using System.Runtime.CompilerServices;

namespace RevitModelTools {
	/// <summary>
	/// Pairs a parameter definition with an untyped value. The value is stored as given, and boxed
	/// if it is a value type.
	/// </summary>
	public class ParameterValue {
		private FamilyParameterDefinition definition;
		private Object value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FamilyParameterDefinition GetDefinition() { return definition; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefinition(FamilyParameterDefinition newDefinition) { definition = newDefinition; }

		public Object Value { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.value; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.value = value; } }

		/// <summary>
		/// Value may be null; nothing here checks it against the definition.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterValue(FamilyParameterDefinition definition, Object value) {
			SetDefinition(definition);
			Value = value;
		}
	}
}
