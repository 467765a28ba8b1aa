/*
 * Resolves a parameter definition by its plain name, the last kind the factory tries. Instances
 * and types use LookupParameter, which returns the first parameter with that name or null, and the
 * family manager looks up a family parameter by the same name.
 */
using System.Diagnostics;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;
using Melvemex.Revit.Utils.RevitDefinitions;

namespace ParameterMapping
{
	public class NamedParameterAccessor : ParameterAccessor
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly string _name;
		public string Name => _name;

		public override bool IsBuiltIn() => false;

		private NamedParameterAccessor(TLOParameterDefinition definition, string name) : base(definition)
		{
			_name = name;
		}

		public override Parameter GetParameter(FamilyInstance instance)
		{
			Parameter parameter = instance.LookupParameter(Name);
			return parameter;
		}

		public override Parameter GetParameter(FamilySymbol symbol)
		{
			Parameter parameter = symbol.LookupParameter(Name);
			return parameter;
		}

		public override FamilyParameter GetParameter(FamilyManager familyManager)
		{
			FamilyParameter familyParameter = familyManager.get_Parameter(Name);
			return familyParameter;
		}

		public static NamedParameterAccessor Create(TLOParameterDefinition definition)
		{
			// A null, empty or whitespace-only name gives null rather than an accessor that could
			// never match.
			NamedParameterAccessor result = string.IsNullOrWhiteSpace(definition.Name) ? null : new NamedParameterAccessor(definition, definition.Name);
			return result;
		}
	}
}
