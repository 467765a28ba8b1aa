/*
 * Chooses how a definition is read: built-in enum first, then MEP schema, then plain name, and
 * null if none fits.
 */
using Melvemex.Autorouting.TL;

namespace ParameterMapping
{
	public class ParameterAccessorFactory
	{
		public IParameterAccessor Create(TLOParameterDefinition definition)
		{
			IParameterAccessor accessor = BuiltInParameterAccessor.Create(definition);
			if (accessor != null)
			{
				return accessor;
			}
			accessor = MepSchemaParameterAccessor.Create(definition);
			if (accessor != null)
			{
				return accessor;
			}
			return NamedParameterAccessor.Create(definition);
		}

		public static IParameterAccessor GetFallback(ParameterAccessor accessor)
		{
			// Fallback follows the same order: built-in goes to schema when possible, else to
			// named; named has nothing below it and returns null; any other accessor goes to
			// named.
			if (accessor is BuiltInParameterAccessor)
			{
				IParameterAccessor schemaAccessor = MepSchemaParameterAccessor.Create(accessor.GetDefinition());
				if (schemaAccessor != null)
				{
					return schemaAccessor;
				}
			}
			if (accessor is NamedParameterAccessor)
			{
				return null;
			}
			return NamedParameterAccessor.Create(accessor.GetDefinition());
		}
	}
}
