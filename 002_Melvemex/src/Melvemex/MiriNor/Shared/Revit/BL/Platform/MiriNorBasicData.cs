using Autodesk.Revit.DB;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    /// <summary>Basic data of views the MiriNor lists read.</summary>
    public static class MiriNorBasicData
    {
        /// <summary>The view's discipline as a number, or -1 when it has none.</summary>
        public static int GetViewDiscipline(View view) => view.HasViewDiscipline() ? (int)view.Discipline : -1;

        /// <summary>The name of the view's family type, or null when it has none.</summary>
        public static string GetViewFamilyName(View view) => view.Document?.GetElement(view.GetTypeId())?.Name;
    }
}
