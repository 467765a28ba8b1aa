using System;
namespace Melvemex.Revit.Utils.RevitDefinitions
{
	/// <summary>
	/// Enumeration class defining the scope of
	/// a parameter, i.e. its location in the
	/// Revit object hierarchy.
	/// </summary>
	public enum ParameterScope
	{
		/// <summary>
		/// InstanceType (3) numerically equals Type | Instance (1 | 2), so code testing single bits
		/// would see it as both.
		/// </summary>
		Undefined = 0,
		Type = 1,
		Instance = 2,
		InstanceType = 3
	}
}
