using Autodesk.Revit.DB;
namespace RevitModelTools
{
	/// <summary>
	/// Shared comparer for FamilyInstance elements. The private constructor keeps Instance the only
	/// object of this type.
	/// </summary>
	public class FamilyInstanceIdComparer : ElementIdComparer<FamilyInstance>
	{
		public static new FamilyInstanceIdComparer Instance
		{
			get;
			private set;
		} = new FamilyInstanceIdComparer();

		private FamilyInstanceIdComparer()
		{
		}
	}
}
