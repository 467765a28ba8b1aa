using Autodesk.Revit.DB;

namespace ParameterMapping
{
	/// <summary>
	/// Resolves one parameter definition on an instance, a type or a family document
	/// (implemented by ParameterAccessor and its strategies).
	/// </summary>
	public interface IParameterAccessor
	{
		Parameter GetParameter(FamilyInstance instance);

		Parameter GetParameter(FamilySymbol symbol);

		FamilyParameter GetParameter(FamilyManager familyManager);
	}
}
