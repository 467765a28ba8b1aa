using Autodesk.Revit.DB;
namespace RevitModelTools
{
	/// <summary>
	/// Shared comparer for Family elements. The private constructor keeps Instance the only object
	/// of this type.
	/// </summary>
	public class FamilyIdComparer : ElementIdComparer<Family>
	{
		public static new FamilyIdComparer Instance
		{
			get;
			private set;
		} = new FamilyIdComparer();

		private FamilyIdComparer()
		{
		}
	}
}
