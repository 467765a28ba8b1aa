using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Melvemex.MiriNor.Shared.Revit.BL.General;

namespace RevitModelTools
{
	/// <summary><para>This abstract parameter class is for instances of families in which an existing Revit parameter
	/// shall be associated</para></summary>
	public class ExistingFamilyParameter : FamilyParameterDefinition, IEquatable<ExistingFamilyParameter>
	{
		/// <summary>The parameter type of family instances of this abstract parameter class</summary>
		private ParameterType parameterType;

		public override string Name
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
				// The name comes from the identification, which must be valid. This is checked
				// here, and in the constructor as well.
				GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(GetIdentification().HasName());
				return GetIdentification().Name;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		internal override ParameterType GetParameterType()
		{
			return parameterType;
		}

		/// <summary>This constructor of the class will be used, if there is a Revit standard parameter found
		/// already for the given names of the standard Revit parameter identification and the
		/// abstract parameter</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExistingFamilyParameter(ParameterIdentification identification, bool isInstance, BuiltInParameterGroup group, ParameterType type, object value, bool isReadOnly) : base(identification, isInstance, group, value, isReadOnly)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();

			// A valid identification is required, because Name and every lookup by name depend on
			// it.
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(identification.HasName());

			parameterType = type;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override FamilyParameter GetFamilyParameter(FamilyManager familyManager)
		{
			FamilyParameter familyParameter = null;

			// A name check runs before every lookup, because all lookups here work by name.
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(Name);

			//
			// Accept only parameters which are neither built-in nor shared
			//

			FamilyParameter familyParameter2 = familyManager.get_Parameter(Name);
			// A family parameter with the same name that is built-in or shared is treated as not
			// found, so the method returns null instead of that parameter.
			if (familyParameter2 != null && !familyParameter2.Definition.IsBuiltInParameter() && familyParameter2.IsShared == false)
			{
				familyParameter = familyParameter2;
			}

			return familyParameter;
		}

		/// <summary>Tries to find the given abstract parameter in the parameters of the given family manager</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override FamilyParameter GetFamilyParameterByName(FamilyManager familyManager)
		{
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(Name);

			// Unlike the method above, this returns any family parameter with the same name,
			// including built-in and shared ones.
			return familyManager.get_Parameter(Name);
		}

		/// <summary>Adds a new family parameter to the given family document</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override FamilyParameter AddFamilyParameter(Document document)
		{
			// The new parameter is created with this object's own name, group, data type and
			// instance flag. It is not shared, which matches what the strict lookups accept.
			return document.FamilyManager.AddParameter(Name, _parameterGroup, GetParameterType(), IsInstance());
		}

#region Object implementation

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string GetDisplayName()
		{
			return Name;
		}

		/// <summary>Tries to find the given abstract parameter in the data of the given element</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override Autodesk.Revit.DB.Parameter GetParameter(Autodesk.Revit.DB.Element element)
		{
			Autodesk.Revit.DB.Parameter parameter = null;

			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNullOrEmpty(Name);

			//
			// Accept only parameters which are neither built-in nor shared
			//

			Autodesk.Revit.DB.Parameter parameter2 = element.LookupParameter(Name);
			// This is the strict lookup: a parameter with the same name that is built-in or shared
			// counts as absent. The connectors tell these cases apart by also calling the loose
			// lookup.
			if (parameter2 != null && !parameter2.Definition.IsBuiltInParameter() && parameter2.IsShared == false)
			{
				parameter = parameter2;
			}

			return parameter;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override Autodesk.Revit.DB.Parameter GetParameterByName(Autodesk.Revit.DB.Element element)
		{
			// This is the loose lookup: any parameter with this name, whatever its kind.
			return element.LookupParameter(Name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExistingFamilyParameter Copy()
		{
			// The copy keeps the same identification object, group, value and read-only flag as
			// the original.
			return new ExistingFamilyParameter(GetIdentification(), IsInstance(), _parameterGroup, GetParameterType(), GetDefaultValue(), IsReadOnly());
		}
#endregion
#region IEquatable<ExistingFamilyParameter> implementation

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Equals(object other)
		{
			ExistingFamilyParameter parameter = other as ExistingFamilyParameter;
			return Equals(parameter);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Equals(ExistingFamilyParameter other)
		{
			// Equality compares only the name and data type. The instance flag, group, value and
			// read-only flag are ignored.
			return other != null &&
				   string.Equals(Name, other.Name) &&
				   parameterType == other.parameterType;
		}
#endregion

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// The hash uses only the name, which is consistent with Equals, because equal objects
			// always have equal names.
			return Name.GetHashCode();
		}
	}
}
