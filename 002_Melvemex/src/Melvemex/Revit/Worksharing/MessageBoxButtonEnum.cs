/*
 * Button sets by number: OK is 0, and YesNo follows YesNoCancel as 4.
 */
namespace Melvemex.Revit.Worksharing
{
	public enum MessageBoxButtonEnum
	{
		OK,
		OKCancel = 1,
		YesNoCancel = 3,
		YesNo
	}
}
