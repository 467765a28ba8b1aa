using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Element helpers: a parameter, the validity check and the connectors of an element.</summary>
    public static class ElementHelpers
    {
        /// <summary>The element's built-in parameter; null when the element has none.</summary>
        public static Parameter GetParameter(Element element, BuiltInParameter parameter) =>
            element.get_Parameter(parameter);

        /// <summary>True for an element that exists and is still valid in its document.</summary>
        public static bool IsValid(Element element) =>
            element != null && element.IsValidObject;

        /// <summary>
        /// The connectors of a pipe or duct (MEP curve) or of a family instance's MEP model; null for
        /// an element without connectors.
        /// </summary>
        public static ConnectorManager GetConnectorManager(Element element)
        {
            if (element is MEPCurve curve)
            {
                return curve.ConnectorManager;
            }
            return (element as FamilyInstance)?.MEPModel?.ConnectorManager;
        }

        /// <summary>The element's parameter of this name; null when the element has none.</summary>
        public static Parameter GetParameterByName(Element element, string name) =>
            element.LookupParameter(name);

        /// <summary>
        /// The element's connector whose origin is at <paramref name="point"/> (within Revit's
        /// almost-equal tolerance); null when there is none or the element has no connectors.
        /// </summary>
        public static Connector GetConnectorAt(Element element, XYZ point)
        {
            ConnectorManager manager = GetConnectorManager(element);
            if (manager != null)
            {
                foreach (Connector connector in manager.Connectors)
                {
                    if (connector.Origin.IsAlmostEqualTo(point))
                    {
                        return connector;
                    }
                }
            }
            return null;
        }
    }
}
