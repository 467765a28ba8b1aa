using System.Collections.Generic;
using Autodesk.Revit.DB;
using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;

namespace RevitModelTools
{
    /// <summary>
    /// Context of one family copy: the source and target family documents with their family
    /// descriptions, and what all copiers of the run share (the id map, the error list and the
    /// sketch plane copier other copiers resolve sketch planes through); the copier base's PlacerContext.
    /// </summary>
    public class FamilyCopyContext
    {
        private readonly Document source;
        private readonly Document destination;
        private readonly FamilyDescription sourceFamily;
        private readonly FamilyDescription destinationFamily;
        private readonly List<string> errors = new List<string>();
        private ElementIdMap idMap;
        private SketchPlaneCopier sketchPlaneCopier;
        private Transaction transaction;

        public FamilyCopyContext(Document a, Document b, FamilyDescription c, FamilyDescription d)
        {
            source = a;
            destination = b;
            sourceFamily = c;
            destinationFamily = d;
        }

        public Document GetSourceDocument()
        {
            return source;
        }

        public Document GetTargetDocument()
        {
            return destination;
        }

        public FamilyDescription GetSourceFamily()
        {
            return sourceFamily;
        }

        public FamilyDescription GetTargetFamily()
        {
            return destinationFamily;
        }

        /// <summary>
        /// The id map, built by matching on first use; copiers then register what they create.
        /// </summary>
        public ElementIdMap GetIdMap()
        {
            if (idMap == null)
            {
                idMap = new ElementIdMap(this);
                idMap.Build();
            }
            return idMap;
        }

        public List<string> GetErrors()
        {
            return errors;
        }

        /// <summary>The Revit session, the source and the target (family) document as the copier base (MVVMSidV3 ElementCopierBase) reads them.</summary>
        public Autodesk.Revit.ApplicationServices.Application Application => destination.Application;

        public Document Document => source;

        public Document FamilyDocument => destination;

        public ALDLXMLSystem.ALR.MessageHelper Message { get; set; }

        public ALDLXMLSystem.ALR.MessageHelper FamilyMessage { get; set; }

        public ElementIdMap IdMapper => GetIdMap();

        public List<string> Log => errors;

        /// <summary>One transaction on the target for all copiers of the run; each copier starts and ends it once per element.</summary>
        public Transaction Transaction => transaction ?? (transaction = new Transaction(destination, GetType().Name));

        public SketchPlaneCopier GetSketchPlaneCopier()
        {
            if (sketchPlaneCopier == null)
            {
                sketchPlaneCopier = new SketchPlaneCopier(this);
            }
            return sketchPlaneCopier;
        }
    }
}
