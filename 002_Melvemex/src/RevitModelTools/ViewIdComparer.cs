using Autodesk.Revit.DB;
namespace RevitModelTools
{
	/// <summary>
	/// Shared comparer for View elements. The private constructor keeps Instance the only object of
	/// this type.
	/// </summary>
	public class ViewIdComparer : ElementIdComparer<View>
	{
		public static new ViewIdComparer Instance
		{
			get;
			private set;
		} = new ViewIdComparer();

		private ViewIdComparer()
		{
		}
	}
}
