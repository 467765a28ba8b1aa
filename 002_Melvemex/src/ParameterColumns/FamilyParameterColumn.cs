using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using ArgumentGuards;
using DocumentFamilies;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.Autorouting.TL;

namespace ParameterColumns
{
	/// <summary>
	/// Familienparameter einer Spalten im TransferLayer
	/// </summary>
	class FamilyParameterColumn : IParameterColumn
	{
		private readonly FamilyParameter _familyParameter;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Document _document;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TLOParameterDefinition _parameterDefinition;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FamilyParameterColumn(Document familyDocument, TLOParameterDefinition parameterDefinition)
		{
			// Same order as the instance column: the static call first, then the null checks, then
			// the lookup.
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			Guard.NotNull(familyDocument, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10660));
			Guard.NotNull(parameterDefinition, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226646));
			_parameterDefinition = parameterDefinition;
			_document = familyDocument;

			// Parameter setzen
			_familyParameter = ParameterMapping.ParameterDefinitionExtensions.GetFamilyParameter(parameterDefinition, familyDocument);
			// A definition with no matching family parameter is rejected at once, so no later call
			// runs against a null parameter.
			if (_familyParameter == null)
			{
				throw new Exception(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226688), parameterDefinition.Name, parameterDefinition.MepSchemaPropertyDefinitionGuid));
			}
		}

		/// <summary>
		/// Fetched on every call, not cached, so it always follows the current document's
		/// FamilyManager.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private FamilyManager GetFamilyManager()
		{
			return GetDocument().FamilyManager;
		}

		/// <inheritdoc />
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Document GetDocument()
		{
			return _document;
		}

		/// <inheritdoc />
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TLOParameterDefinition GetParameterDefinition()
		{
			return _parameterDefinition;
		}

		/// <inheritdoc />
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StorageType GetStorageType()
		{
			return _familyParameter.StorageType;
		}

		/// <inheritdoc />
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanSetFormula()
		{
			// Always true here; the instance column returns false.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int32? GetIntegerValue()
		{
			// Reads the value for the family's current type. When there is no current type, the
			// result is null, not an exception.
			return GetFamilyManager().CurrentType?.AsInteger(_familyParameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Double? GetDoubleValue()
		{
			return GetFamilyManager().CurrentType?.AsDouble(_familyParameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String GetStringValue()
		{
			return GetFamilyManager().CurrentType?.AsString(_familyParameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(Int32 value)
		{
			// Writes go to the family's current type only. Other types keep their values until
			// they become current and are set.
			GetFamilyManager().Set(_familyParameter, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(Double value)
		{
			GetFamilyManager().Set(_familyParameter, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(String value)
		{
			GetFamilyManager().Set(_familyParameter, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(ElementId value)
		{
			GetFamilyManager().Set(_familyParameter, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFormula(String formula)
		{
			// Formulas can be set only on family parameters; the instance column has no
			// counterpart. Revit checks the formula text when it is set.
			GetFamilyManager().SetFormula(_familyParameter, formula);
		}
	}
}
