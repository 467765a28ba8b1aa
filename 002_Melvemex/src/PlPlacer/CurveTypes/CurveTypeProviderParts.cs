using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;
using PlPlacer.Pipes;

namespace PlPlacer.CurveTypes
{
    /// <summary>What CurveTypeProvider offers (extracted from it).</summary>
    public interface ICurveTypeProvider
    {
        List<MEPCurveType> GetOrCreateCurveTypes(DTOCircularFlowpath flowpath, TLOAutoroutingPreferences preferences, String curveLayerName, IList<DTOCircularFlowpath> circularFlowpaths);
    }

    /// <summary>Reads and stamps the hash of the routing preferences a curve type was made under.</summary>
    public interface IComputedAutoroutingPreferencesProvider
    {
        String GetPreferencesHash(MEPCurveType curveType);

        void SetPreferencesHash(MEPCurveType curveType, String hash);
    }

    /// <summary>The format of each byte of the preference hash: two lowercase hex digits.</summary>
    internal static class HashFormat
    {
        public const String Hex = "x2";
    }

    /// <summary>
    /// Makes the curve types of a flowpath that CurveTypeFinder doesn't find: a pipe type under the
    /// name the finder looks for ("productline#type"), made by PipeTypeCreator from the module's
    /// template pipe type with the flowpaths' sizes. The content path the types come from must exist.
    /// </summary>
    internal class CurveTypeCreator
    {
        private readonly Document _document;

        public CurveTypeCreator(Document document, Logging.IPlacerLogger logger)
        {
            _document = document;
        }

        public List<MEPCurveType> CreateCurveTypes(String module, String productLineName, String type, String contentPath, IList<DTOCircularFlowpath> circularFlowpaths)
        {
            if (!Directory.Exists(contentPath))
            {
                throw new DirectoryNotFoundException(contentPath);
            }
            var curveTypes = new List<MEPCurveType>();
            PipeType pipeType = new PipeTypeCreator().CreatePipeType(_document, module, CurveTypeFinder.BuildCurveTypeName(productLineName, type), circularFlowpaths, flowpath => flowpath.Diameter1);
            if (pipeType != null)
            {
                curveTypes.Add(pipeType);
            }
            return curveTypes;
        }
    }
}
