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
	/// Instanzparameter einer Spalten im TransferLayer
	/// </summary>
	class InstanceParameterColumn : IParameterColumn
	{
		/// <summary>
		/// Never null after construction, because the constructor throws when the lookup finds
		/// nothing.
		/// </summary>
		private readonly Parameter _parameter;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Document _document;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TLOParameterDefinition _parameterDefinition;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstanceParameterColumn(FamilySymbol familySymbol, TLOParameterDefinition parameterDefinition)
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
			// Both arguments are checked before use, so a null fails with ArgumentNullException
			// rather than a NullReferenceException further down.
			Guard.NotNull(familySymbol, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226502));
			Guard.NotNull(parameterDefinition, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(223904));
			_parameterDefinition = parameterDefinition;
			// Taken from the symbol's family, so reads and writes act on the document that owns
			// the family.
			_document = familySymbol.Family.Document;

			// Parameter setzen
			_parameter = ParameterMapping.ParameterDefinitionExtensions.GetParameter(parameterDefinition, familySymbol);
			// The lookup can return null. Failing here names the definition and its GUID instead
			// of failing later on the first read or write.
			if (_parameter == null)
			{
				throw new Exception(string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(223952), parameterDefinition.Name, parameterDefinition.MepSchemaPropertyDefinitionGuid));
			}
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
			return _parameter.StorageType;
		}

		/// <inheritdoc />
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanSetFormula()
		{
			// Always false here; the family-parameter column returns true.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int32? GetIntegerValue()
		{
			// Wrapped in a nullable only to match the shared signature. With the parameter
			// present, this always has a value.
			return _parameter.AsInteger();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Double? GetDoubleValue()
		{
			return _parameter.AsDouble();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String GetStringValue()
		{
			return _parameter.AsString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(Int32 value)
		{
			// Writes straight to the instance parameter. Under the Revit API, changing a document
			// needs an open transaction.
			_parameter.Set(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(Double value)
		{
			_parameter.Set(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(String value)
		{
			_parameter.Set(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(ElementId value)
		{
			_parameter.Set(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFormula(String formula)
		{
			throw new NotImplementedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(226530));
		}
	}
}
