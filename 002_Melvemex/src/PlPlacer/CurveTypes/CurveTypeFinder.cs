/*
 * Locates Revit MEP curve types for a flowpath. It builds the expected type name and matches it,
 * ignoring case, against the types of one Revit class in the document. FindCurveTypes takes the
 * name from BuildCurveTypeName and the class from GetCurveClass, and can retry with a
 * module-prefixed name. Two regexes share one digit-based pattern, which the private helpers use
 * to split a name into prefix and number parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.PlPlacer.Resources.Strings;
using Melvemex.PlPlacer.TransferLayer;
using System.Text.RegularExpressions;

namespace PlPlacer.CurveTypes
{
    public static class CurveTypeFinder
    {
        /// <summary>
        /// Rigidity value that selects FlexDuctType or FlexPipeType in GetCurveClass.
        /// </summary>
        private const int FlexibleRigidity = 2;

        // Define the regex pattern components
        private static readonly String NamePattern = String.Format("(\\d+){0}(\\d+)", CurveTypeNameParts.PrefixGroup, CurveTypeNameParts.NumberGroup);

        // Create the RegEx pattern
        private static readonly Regex EndRegex = new Regex(String.Format("{0}$", NamePattern));
        /// <summary>
        /// Anchored at both ends, unlike EndRegex, which accepts any text before the pattern.
        /// </summary>
        private static readonly Regex StrictRegex = new Regex(String.Format("^{0}$", NamePattern));

        /// <summary>
        /// Returns an empty list, not an error, when no type matches. Any exception in the lookup
        /// is rethrown as a PlacementErrorException that reports the product line and type,
        /// including an empty built name or a null curveLayerName.
        /// </summary>
        public static List<MEPCurveType> FindCurveTypes(Document doc, DTOFlowpath flowpath, String curveLayerName, Boolean includeByModuleName = false)
        {
            if (doc == null) { throw new ArgumentNullException("doc"); }
            if (flowpath == null) { throw new ArgumentNullException("dtoFlowpath"); }

            List<MEPCurveType> curveTypeList;

            string productlineName = "";
            string type = "";
            try
            {
                productlineName = flowpath.ProductlineName;
                type = flowpath.Type;


                var strCurveTypeName = BuildCurveTypeName(productlineName, type);
                if (String.IsNullOrWhiteSpace(strCurveTypeName))
                {
                    throw new ArgumentNullException(strCurveTypeName);
                }

                // Append the suffix to the curve type name if the airking print is chosen
                if (curveLayerName.Equals(Messages.propPathAirKing))
                {
                    strCurveTypeName = strCurveTypeName + "_A";
                }

                // Get the Type of the Model Repository / Revit API curve type
                var curveTypeToSearch = GetCurveClass(flowpath);

                // Search for the curve type, that matches the current FlowPath with regard to its type, productline and module (e.g. ventR#CONNECT_R).
                var ocol = new FilteredElementCollector(doc);
                ocol.OfClass(curveTypeToSearch);
                curveTypeList = ocol.Cast<MEPCurveType>().Where(mt => mt.Name.Equals(strCurveTypeName, StringComparison.OrdinalIgnoreCase)).ToList();
                // For example, product line "P" and type "T" are first looked up as "P#T". The
                // Messages.vent-prefixed name is tried on the same collector only when that finds
                // nothing and the flag is set.
                if (includeByModuleName && !curveTypeList.Any())
                {
                    strCurveTypeName = BuildCurveTypeName(productlineName, type, true);
                    if (String.IsNullOrWhiteSpace(strCurveTypeName))
                    {
                        throw new ArgumentNullException(strCurveTypeName);
                    }
                    curveTypeList = ocol.Cast<MEPCurveType>().Where(mt => mt.Name.Equals(strCurveTypeName, StringComparison.OrdinalIgnoreCase)).ToList();
                }
            }
            catch (Exception)
            {
                throw new PlacementErrors.PlacementErrorException(1347420192, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420192, productlineName, type));
            }
            return curveTypeList;
        }



        /// <summary>
        /// Trims both parts and joins them with '#', so " P " and "T" give "P#T", prefixed by
        /// Messages.vent when includeByModuleName is set. Without a product line the trimmed type
        /// alone is returned; without a type the result is empty.
        /// </summary>
        public static string BuildCurveTypeName(string productlineName, string type, bool includeByModuleName = false)
        {
            if (!String.IsNullOrEmpty(productlineName) && !String.IsNullOrEmpty(type))
            {
                //"ventR#CONNECT_R"
                if (includeByModuleName)
                {
                    return Messages.vent + productlineName.Trim() + "#" + type.Trim();
                }
                return productlineName.Trim() + "#" + type.Trim();
            }
            else if (String.IsNullOrEmpty(productlineName) && !String.IsNullOrEmpty(type))
            {
                return type.Trim();
            }
            else
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Vent modules map to ducts, el modules to cable trays whatever the rigidity, and any
        /// other module to pipes. Rigidity 2 switches ducts and pipes to their flexible classes,
        /// and module names are compared ignoring case.
        /// </summary>
        private static Type GetCurveClass(DTOFlowpath dtoFlowpath)
        {
            string strModule = dtoFlowpath.Module;
            int rigidity = dtoFlowpath.Rigidity;

            Type curveType = typeof(PipeType);
            if (String.Compare(strModule, Messages.vent, StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (rigidity == FlexibleRigidity)
                {
                    curveType = typeof(FlexDuctType);
                }
                else
                {
                    curveType = typeof(DuctType);
                }
            }
            else if (String.Compare(strModule, Messages.el, StringComparison.OrdinalIgnoreCase) == 0)
            {
                curveType = typeof(CableTrayType);
            }
            else
            {
                if (rigidity == FlexibleRigidity)
                {
                    curveType = typeof(FlexPipeType);
                }
            }

            return curveType;
        }

        /// <summary>
        /// True when the name ends in the digit pattern but matches NamingPatterns.Standard
        /// nowhere.
        /// </summary>
        private static Boolean IsNonStandardName(String s)
        {
            var melvemexStandardRegex = new Regex(NamingPatterns.Standard);
            return EndRegex.IsMatch(s) && !melvemexStandardRegex.IsMatch(s);
        }

        /// <summary>
        /// The outputs are empty on entry, so a name without '#' or without a regex match returns
        /// false. A true result requires both group values to be non-empty.
        /// </summary>
        private static Boolean TryGetNameParameters(MEPCurveType mt, out String paramPrefix, out String paramNumber)
        {
            paramPrefix = "";
            paramNumber = "";
            if (mt == null) { throw new ArgumentNullException("mt"); }

            var curveTypeName = mt.Name;

            if (String.IsNullOrEmpty(curveTypeName) || !curveTypeName.Contains("#"))
            {
                return false;
            }
            // curveTypeName contains a `#`, perform processing to get value of parameter

            if (curveTypeName.EndsWith("_A", StringComparison.Ordinal))
            {
                curveTypeName = curveTypeName.TrimEnd("_A".ToCharArray());
            }

            var match = EndRegex.Match(curveTypeName);

            if (!match.Success)
            {
                match = StrictRegex.Match(curveTypeName);
            }

            if (match.Success)
            {
                paramPrefix = match.Groups[CurveTypeNameParts.PrefixGroup].Value;
                paramNumber = match.Groups[CurveTypeNameParts.NumberGroup].Value;
            }

            return !String.IsNullOrEmpty(paramPrefix) && !String.IsNullOrEmpty(paramNumber);
        }
    }
}
