using System;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;

namespace ParameterMapping
{
	/// <summary>
	/// Finds the parameter through the shared parameter the schema property is bound to, by its
	/// GUID.
	/// </summary>
	public class MepSchemaParameterAccessor : ParameterAccessor
	{
		private readonly Guid _sharedParameterGuid;

		public override bool IsBuiltIn() => false;

		private MepSchemaParameterAccessor(TLOParameterDefinition definition) : base(definition)
		{
			_sharedParameterGuid = definition.SharedParameterGuid;
		}

		public override Parameter GetParameter(FamilyInstance instance)
		{
			return instance.get_Parameter(_sharedParameterGuid);
		}

		public override Parameter GetParameter(FamilySymbol symbol)
		{
			return symbol.get_Parameter(_sharedParameterGuid);
		}

		public override FamilyParameter GetParameter(FamilyManager familyManager)
		{
			return familyManager.get_Parameter(_sharedParameterGuid);
		}

		/// <summary>
		/// Returns null when the definition names no shared parameter, so the factory falls back
		/// to the lookup by name.
		/// </summary>
		public static MepSchemaParameterAccessor Create(TLOParameterDefinition definition)
		{
			return definition.SharedParameterGuid == Guid.Empty ? null : new MepSchemaParameterAccessor(definition);
		}
	}
}
