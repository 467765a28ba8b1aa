using Autodesk.Revit.DB;

namespace Melvemex.MiriNor.Shared.Revit.BL.Geometry
{
    /// <summary>Tells which unit groups a view shows.</summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Common units show in every view with a discipline; the others only in views of their
        /// discipline (piping and HVAC in mechanical and plumbing views), or in coordination views.
        /// </summary>
        public static bool SupportsUnitGroup(this View view, UnitGroup unitGroup)
        {
            if (!view.HasViewDiscipline())
                return false;
            switch (unitGroup)
            {
                case UnitGroup.Common:
                    return true;
                case UnitGroup.Structural:
                    return view.Discipline == ViewDiscipline.Structural || view.Discipline == ViewDiscipline.Coordination;
                case UnitGroup.Electrical:
                    return view.Discipline == ViewDiscipline.Electrical || view.Discipline == ViewDiscipline.Coordination;
                case UnitGroup.HVAC:
                case UnitGroup.Piping:
                    return view.Discipline == ViewDiscipline.Mechanical || view.Discipline == ViewDiscipline.Plumbing || view.Discipline == ViewDiscipline.Coordination;
                default:
                    return view.Discipline == ViewDiscipline.Coordination;
            }
        }
    }
}
