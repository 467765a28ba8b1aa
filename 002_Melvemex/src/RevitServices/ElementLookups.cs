using System;
using Autodesk.Revit.DB;
using Melvemex.Core.BL.Platform;

namespace RevitServices
{
    /// <summary>Element lookups of the placer and the transition replacer.</summary>
    internal static class ElementLookups
    {
        /// <summary>The diameter parameter of a pipe.</summary>
        public static Parameter GetDiameterParameter(MEPCurve curve)
        {
            return curve.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM);
        }

        /// <summary>The name of the family an instance is of.</summary>
        public static string GetFamilyName(FamilyInstance instance)
        {
            return instance.Symbol?.Family?.Name;
        }

        /// <summary>The element type of the class with the name, or null.</summary>
        public static Element GetElementType(Document document, Type type, string name)
        {
            return document.UniversalGetElementType(type, name);
        }
    }

    /// <summary>Names of the pipe types and pipe schedule types made for a standard and a material.</summary>
    internal static class PipeTypeNames
    {
        /// <summary>The standard's name, followed by the material when asked for, as the pipe types are named.</summary>
        public static string GetPipeTypeName(string standard, string material, bool withMaterial)
        {
            return withMaterial ? standard + Melvemex.Core.Revit.Api.Functions.StringLibrary.PIPETYPE_MATERIAL_SEPARATOR + material : standard;
        }
    }
}
