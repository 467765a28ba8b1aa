using Autodesk.Revit.DB;

namespace BrarivoPlPlacer.Regular.Release._2023._3._1._1
{
    /// <summary>
    /// Base of the node-solver requests: the language texts of a module and the element and
    /// connector lookups the requests share.
    /// </summary>
    public abstract class MelvemexAPIBase
    {
        protected static class ModuleLanguage
        {
            public static string GetText(string module, int id) => PlPlacer.Localization.LanguageText.Get(module, id);
        }

        protected static class ElementHelper
        {
            public static ConnectorManager GetConnectorManager(Element element) => RevitModelTools.ElementHelpers.GetConnectorManager(element);

            public static Parameter GetParameter(Element element, BuiltInParameter parameter) => RevitModelTools.ElementHelpers.GetParameter(element, parameter);

            public static Parameter LookupSharedParameter(Element element, string name) => RevitModelTools.ElementHelpers.GetParameterByName(element, name);
        }

        protected static class ConnectorHelper
        {
            public static Connector GetConnectedConnector(Connector connector, ConnectorType connectorType, bool otherOwnerOnly) => ConnectorUtilities.ConnectorLookup.GetConnectedConnector(connector, connectorType, otherOwnerOnly);
        }
    }

    /// <summary>The product parameters the requests read by name.</summary>
    public enum ProductParameters
    {
        Compatibility
    }

    public static class ProductParametersExtensions
    {
        /// <summary>The name of the shared parameter; it is not in the tree, so it is the placeholder of its key.</summary>
        public static string GetName(this ProductParameters parameter) => HiddenStrings.Placeholder.Key(nameof(ProductParameters) + "." + parameter);
    }
}
