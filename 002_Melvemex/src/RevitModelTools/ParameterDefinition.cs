using Autodesk.Revit.DB;
using RevitModelTools;

namespace RevitModelTools
{
	/// <summary>
	/// Describes one family parameter: its key, instance or type scope, group, default value and
	/// read-only flag. Subclasses supply the type, name and the lookups in the family and its
	/// elements.
	/// </summary>
	public abstract class FamilyParameterDefinition
	{
		[System.Runtime.CompilerServices.SpecialName]
		internal abstract ParameterType GetParameterType();

		public abstract string Name
		{
			get;
		}

		public abstract string GetDisplayName();

		public abstract FamilyParameter GetFamilyParameter(FamilyManager familyManager);

		internal abstract FamilyParameter GetFamilyParameterByName(FamilyManager familyManager);

		internal abstract FamilyParameter AddFamilyParameter(Document document);

		public abstract Parameter GetParameter(Element element);

		public abstract Parameter GetParameterByName(Element element);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public ParameterIdentification GetIdentification()
		{
			return this._key;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsInstance()
		{
			return this._isInstanceParameter;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public BuiltInParameterGroup GetParameterGroup()
		{
			return this._parameterGroup;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsReadOnly()
		{
			return this._isReadOnly;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public object GetDefaultValue()
		{
			return this._defaultValue;
		}

		/// <summary>
		/// Accepts only null, bool, int, double, string or ElementId; other types fail the check
		/// before anything is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetDefaultValue(object value)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(value == null || value is bool || value is int || value is double || value is string || value is ElementId);
			this._defaultValue = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected FamilyParameterDefinition(ParameterIdentification key, bool isInstanceParameter, BuiltInParameterGroup parameterGroup, object defaultValue, bool isReadOnly)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// These defaults hold only until the check on the key below; if it fails, the
			// remaining fields are never set.
			this._isInstanceParameter = true;
			this._parameterGroup = BuiltInParameterGroup.INVALID;
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(key.IsEmpty());
			this._key = key;
			this._isInstanceParameter = isInstanceParameter;
			this._parameterGroup = parameterGroup;
			// Goes through the setter so a default passed to the constructor meets the same type
			// rule as later changes.
			this.SetDefaultValue(defaultValue);
			this._isReadOnly = isReadOnly;
		}

		private ParameterIdentification _key;

		private bool _isInstanceParameter;

		protected BuiltInParameterGroup _parameterGroup;

		private bool _isReadOnly;

		private object _defaultValue;
	}
}
