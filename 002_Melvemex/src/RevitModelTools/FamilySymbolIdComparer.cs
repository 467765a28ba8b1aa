using Autodesk.Revit.DB;
namespace RevitModelTools
{
	/// <summary>
	/// Shared comparer for FamilySymbol elements. The private constructor keeps Instance the only
	/// object of this type.
	/// </summary>
	public class FamilySymbolIdComparer : ElementIdComparer<FamilySymbol>
	{
		public static new FamilySymbolIdComparer Instance
		{
			get;
			private set;
		} = new FamilySymbolIdComparer();

		private FamilySymbolIdComparer()
		{
		}
	}
}
