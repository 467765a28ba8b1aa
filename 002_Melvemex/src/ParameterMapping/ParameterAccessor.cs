/*
 * Base for accessors that read one parameter, described by a stored definition, from a family
 * instance, a family type or a family manager; subclasses choose how the parameter is looked up
 * and report whether it is built in.
 */
using System.Diagnostics;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;
using Melvemex.Revit.Utils.RevitDefinitions;

namespace ParameterMapping
{
	public abstract class ParameterAccessor : IParameterAccessor
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TLOParameterDefinition _definition;
		public abstract bool IsBuiltIn();
		public abstract Parameter GetParameter(FamilyInstance instance);
		public abstract Parameter GetParameter(FamilySymbol symbol);
		public abstract FamilyParameter GetParameter(FamilyManager familyManager);

		public TLOParameterDefinition GetDefinition() => _definition;

		protected ParameterScope GetScope() => GetDefinition().Scope;

		protected ParameterAccessor(TLOParameterDefinition definition)
		{
			_definition = definition;
		}
	}
}
