using System;
using System.Runtime.CompilerServices;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML {
	/// <summary>
	/// Pairs a parameter definition with an untyped value. The value is stored as given, and boxed
	/// if it is a value type.
	/// </summary>
	public class ParameterValue {
		private MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD definition;
		private Object value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD GetDefinition() { return definition; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefinition(MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD newDefinition) { definition = newDefinition; }

		public Object Value { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.value; } [MethodImpl(MethodImplOptions.NoInlining)] set { this.value = value; } }

		/// <summary>
		/// Value may be null; nothing here checks it against the definition.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterValue(MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD definition, Object value) {
			SetDefinition(definition);
			Value = value;
		}
	}
}
