/*
 * Resolves a parameter definition to one of Revit's built-in parameters and reads that parameter
 * from instances, types or a family manager by its enum value. Create is the only way to build
 * one. It returns null when the definition's built-in name is not a usable member, so the factory
 * can move on to other accessor kinds.
 */
using System;
using System.Diagnostics;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;
using Melvemex.Revit.Utils.RevitDefinitions;

namespace ParameterMapping
{
	public class BuiltInParameterAccessor : ParameterAccessor
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly BuiltInParameter _builtInParameter;
		public BuiltInParameter GetBuiltInParameter() => _builtInParameter;

		public override bool IsBuiltIn() => true;

		private BuiltInParameterAccessor(TLOParameterDefinition definition, BuiltInParameter builtInParameter) : base(definition)
		{
			_builtInParameter = builtInParameter;
		}

		public override Parameter GetParameter(FamilyInstance instance)
		{
			Parameter parameter = instance.get_Parameter(GetBuiltInParameter());
			return parameter;
		}

		public override Parameter GetParameter(FamilySymbol symbol)
		{
			Parameter parameter = symbol.get_Parameter(GetBuiltInParameter());
			return parameter;
		}

		public override FamilyParameter GetParameter(FamilyManager familyManager)
		{
			FamilyParameter familyParameter = familyManager.get_Parameter(GetBuiltInParameter());
			return familyParameter;
		}

		public static BuiltInParameterAccessor Create(TLOParameterDefinition definition)
		{
			BuiltInParameter builtInParameter;
			// Enum.TryParse also accepts numeric strings, so IsDefined rejects numbers that match
			// no member, and INVALID is excluded explicitly; a null or misspelled name fails
			// TryParse and yields null.
			bool flag = Enum.TryParse(definition.BuiltInParameterName, out builtInParameter) && Enum.IsDefined(typeof(BuiltInParameter), builtInParameter) && builtInParameter != BuiltInParameter.INVALID;
			BuiltInParameterAccessor result;
			if (flag)
			{
				result = new BuiltInParameterAccessor(definition, builtInParameter);
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
