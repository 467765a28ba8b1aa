using Autodesk.Revit.DB;
using KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
	/// <summary>
	/// Describes one family parameter: its key, instance or type scope, group, default value and
	/// read-only flag. Subclasses supply the type, name and the lookups in the family and its
	/// elements.
	/// </summary>
	public abstract class MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD
	{
		[System.Runtime.CompilerServices.SpecialName]
		internal abstract ParameterType BDGOHPFLDBGOGJHJBMFPMIDEFOEPMOKBFJEP();

		public abstract string Name
		{
			get;
		}

		public abstract string GHOEDCHKLGMNBDPKMHAKMGIIICDGPFJKODMC();

		public abstract FamilyParameter DLBMPGDFFGFBCHPKEFHMJEHALIEBAPEMPHJP(FamilyManager familyManager);

		internal abstract FamilyParameter KHHMPOJFFKPOKCOGCPMKIMBHMOFHODICEAFC(FamilyManager familyManager);

		internal abstract FamilyParameter BECHPPKBONIJJEGGDKNKAFKLAKFDFOGAJBDA(Document document);

		public abstract Parameter ICEGOAOBHLKBCICOIGDBFKNEBJHMNHKLMHEL(Element element);

		public abstract Parameter PEDPFPMAFICFDEPBDIONFLFPMAFLABHMGCOA(Element element);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public MBGOBBBLELKJEMPIGJOAEKDMJGJDEFFBOHPG NLILALIEAGICONDHGNJFOLOJHLENJINAFNJM()
		{
			return this._key;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public bool DOKFNDMAKALACBMCPEOIOCMAKMPBAONHMDBL()
		{
			return this._isInstanceParameter;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public BuiltInParameterGroup GetParameterGroup()
		{
			return this.LFKEILGFALGFCMALFBJIDCJHLKGFDDBCJGFC;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public bool HDGIMACEJGAFPIOJEBJBFKLJGHNMDJBIGIIN()
		{
			return this._isReadOnly;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public object GLNFOFOCIIHNMMEJKLNKKLINEMDGJOLPIPOE()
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
		protected MLNHCAJKNEINMLAMGNJBPKCBHBFCDEFJJGDD(MBGOBBBLELKJEMPIGJOAEKDMJGJDEFFBOHPG key, bool isInstanceParameter, BuiltInParameterGroup parameterGroup, object defaultValue, bool isReadOnly)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// These defaults hold only until the check on the key below; if it fails, the
			// remaining fields are never set.
			this._isInstanceParameter = true;
			this.LFKEILGFALGFCMALFBJIDCJHLKGFDDBCJGFC = BuiltInParameterGroup.INVALID;
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.False(key.FNBGGJFKFCONMJKEIOAOMBFFDAFLFCHFGOJC());
			this._key = key;
			this._isInstanceParameter = isInstanceParameter;
			this.LFKEILGFALGFCMALFBJIDCJHLKGFDDBCJGFC = parameterGroup;
			// Goes through the setter so a default passed to the constructor meets the same type
			// rule as later changes.
			this.SetDefaultValue(defaultValue);
			this._isReadOnly = isReadOnly;
		}

		private MBGOBBBLELKJEMPIGJOAEKDMJGJDEFFBOHPG _key;

		private bool _isInstanceParameter;

		protected BuiltInParameterGroup LFKEILGFALGFCMALFBJIDCJHLKGFDDBCJGFC;

		private bool _isReadOnly;

		private object _defaultValue;
	}
}
