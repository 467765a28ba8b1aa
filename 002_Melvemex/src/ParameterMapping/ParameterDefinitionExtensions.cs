/*
 * Looks up a definition's parameter in a family document, on a family type or on an instance, and
 * unboxes a parameter's value by its storage type. Each lookup builds a new accessor through
 * ParameterAccessorFactory, so the built-in, schema, named order applies, and throws when no
 * accessor fits.
 */
using System;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;

namespace ParameterMapping
{
	public static class ParameterDefinitionExtensions
	{
		public static FamilyParameter GetFamilyParameter(this TLOParameterDefinition definition, Document document)
		{
			// Only a family document has a FamilyManager, so project documents are rejected up
			// front.
			if (!document.IsFamilyDocument)
			{
				throw new ArgumentException(Localization.StringTable.Get(223338));
			}
			IParameterAccessor accessor = new ParameterAccessorFactory().Create(definition);
			if (accessor == null)
			{
				throw new Exception(string.Format(Localization.StringTable.Get(223424), definition.Name, definition.MepSchemaPropertyDefinitionGuid));
			}
			return accessor.GetParameter(document.FamilyManager);
		}

		public static Parameter GetParameter(this TLOParameterDefinition definition, FamilySymbol symbol)
		{
			IParameterAccessor accessor = new ParameterAccessorFactory().Create(definition);
			if (accessor == null)
			{
				throw new Exception(string.Format(Localization.StringTable.Get(223424), definition.Name, definition.MepSchemaPropertyDefinitionGuid));
			}
			return accessor.GetParameter(symbol);
		}

		public static Parameter GetInstanceParameter(this TLOParameterDefinition definition, FamilyInstance instance)
		{
			IParameterAccessor accessor = new ParameterAccessorFactory().Create(definition);
			if (accessor == null)
			{
				throw new Exception(string.Format(Localization.StringTable.Get(223424), definition.Name, definition.MepSchemaPropertyDefinitionGuid));
			}
			return accessor.GetParameter(instance);
		}

		public static object GetValue(this Parameter parameter)
		{
			// Each storage type maps to its matching accessor boxed as object, e.g. an Integer
			// parameter holding 3 yields the boxed int 3; StorageType.None falls to default and
			// returns null.
			switch (parameter.StorageType)
			{
			case StorageType.Integer:
				return parameter.AsInteger();
			case StorageType.Double:
				return parameter.AsDouble();
			case StorageType.String:
				return parameter.AsString();
			case StorageType.ElementId:
				return parameter.AsElementId();
			default:
				return null;
			}
		}
	}
}
