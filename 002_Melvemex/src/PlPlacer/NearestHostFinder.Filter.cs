using Autodesk.Revit.DB;

namespace PlPlacer
{
    public partial class NearestHostFinder
    {
        /// <summary>Every host object, whatever its category.</summary>
        protected override ElementQuickFilter GetCategoryFilter()
        {
            return new ElementClassFilter(typeof(HostObject));
        }
    }
}
