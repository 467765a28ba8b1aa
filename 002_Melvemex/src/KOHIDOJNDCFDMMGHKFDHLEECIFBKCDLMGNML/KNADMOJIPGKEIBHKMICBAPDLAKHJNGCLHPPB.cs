using System.Collections.Generic;
using Autodesk.Revit.DB;
using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>
    /// Context of one family copy: the source and target family documents with their family
    /// descriptions, and what all copiers of the run share (the id map, the error list and the
    /// sketch plane copier other copiers resolve sketch planes through); the copier base's PlacerContext.
    /// </summary>
    public class KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB
    {
        private readonly Document source;
        private readonly Document destination;
        private readonly FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ sourceFamily;
        private readonly FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ destinationFamily;
        private readonly List<string> errors = new List<string>();
        private NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG idMap;
        private SketchPlaneCopier sketchPlaneCopier;
        private Transaction transaction;

        public KNADMOJIPGKEIBHKMICBAPDLAKHJNGCLHPPB(Document a, Document b, FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ c, FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ d)
        {
            source = a;
            destination = b;
            sourceFamily = c;
            destinationFamily = d;
        }

        public Document HIOFKBKAMFBNAKCJDOGKHKPPCMMIMPBFKIBH()
        {
            return source;
        }

        public Document JCMGOKBCKOKFHOCLPFAFOJLHHFEKABCLHMCJ()
        {
            return destination;
        }

        public FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ CPOEIGEBKMADMCGIBMMNFGNDJDLAAMBHALMO()
        {
            return sourceFamily;
        }

        public FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ IKCHPEOEFEFDBBLIKFBIPHFIMMEOMGBPMADL()
        {
            return destinationFamily;
        }

        /// <summary>
        /// The id map, built by matching on first use; copiers then register what they create.
        /// </summary>
        public NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG IPECHFKICLHOLLFHBFNOFKDMDCDIIMFOJBNN()
        {
            if (idMap == null)
            {
                idMap = new NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG(this);
                idMap.IJIAOHKMKFKMCNKIGHMHGOKBFPJJEHHCGJLO();
            }
            return idMap;
        }

        public List<string> OLHJGANBPJFEDHLFONKCPDNGONIBBMNMHHLF()
        {
            return errors;
        }

        /// <summary>The Revit session, the source and the target (family) document as the copier base (MVVMSidV3 ElementCopierBase) reads them.</summary>
        public Autodesk.Revit.ApplicationServices.Application Application => destination.Application;

        public Document Document => source;

        public Document FamilyDocument => destination;

        public ALDLXMLSystem.ALR.MessageHelper Message { get; set; }

        public ALDLXMLSystem.ALR.MessageHelper FamilyMessage { get; set; }

        public NHEGMPLKLFPGMNFIFJLBIAMKKMMHEOCECCKG IdMapper => IPECHFKICLHOLLFHBFNOFKDMDCDIIMFOJBNN();

        public List<string> Log => errors;

        /// <summary>One transaction on the target for all copiers of the run; each copier starts and ends it once per element.</summary>
        public Transaction Transaction => transaction ?? (transaction = new Transaction(destination, GetType().Name));

        public SketchPlaneCopier NJIIFJEIMOKEFMEEGBHMGFIILDLABEKEFMBI()
        {
            if (sketchPlaneCopier == null)
            {
                sketchPlaneCopier = new SketchPlaneCopier(this);
            }
            return sketchPlaneCopier;
        }
    }
}
