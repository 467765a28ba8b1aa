// Stand-in for the vendor native-API layer (ALNativeApi, not served; outside code that can't be had). It
// replaces the library's description of a family document: the family's reference elements, by kind of
// family, and whether an extrusion's start offset is driven by a family parameter. Only what the
// family copier calls; the reference elements are given by whoever describes the family.
using Autodesk.Revit.DB;

namespace ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK
{
    /// <summary>A family document with the reference elements of its kind.</summary>
    public class FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ
    {
        private readonly Document document;
        private readonly FamilyReferences references;

        public FOBCKKJLNGMBHPMMLBCGKPGNPIJIJKFFEOPJ(Document document, FamilyReferences references)
        {
            this.document = document;
            this.references = references;
        }

        public FamilyReferences ICENOJNIEKGKDBKKEECNIIPFGNAJEAFIFNKJ()
        {
            return references;
        }

        /// <summary>True when the extrusion's start offset is tied to a parameter of the family.</summary>
        public bool JLIPGALECCNLPBLOMEJDNOBADFMLONKKMJDL(Extrusion extrusion)
        {
            Parameter startOffset = extrusion.get_Parameter(BuiltInParameter.EXTRUSION_START_PARAM);
            return startOffset != null && document.FamilyManager != null
                && document.FamilyManager.GetAssociatedFamilyParameter(startOffset) != null;
        }
    }

    /// <summary>Reference elements every family kind has: the one all kinds share.</summary>
    public class FamilyReferences
    {
        private readonly Element main;

        public FamilyReferences(Element main)
        {
            this.main = main;
        }

        public Element LPCEIDEJILDNBFIJOOMDICOPBGOINILFGMEA()
        {
            return main;
        }
    }
}

namespace ALNativeApi.HBOPHODGLDEEEKGIDBNIOBGLFNAECJKHPGNO
{
    using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;

    /// <summary>A family kind with one more reference element.</summary>
    public class DOFAFDOFKDAICLMHLMEBMBMBGCCFHBDPCCMI : FamilyReferences
    {
        private readonly Element second;

        public DOFAFDOFKDAICLMHLMEBMBMBGCCFHBDPCCMI(Element main, Element second) : base(main)
        {
            this.second = second;
        }

        public Element PPANKBFGMCCHEGDPGCMADFLGOIOIPLHPKMBK()
        {
            return second;
        }
    }
}

namespace ALNativeApi.KCMGNNLKLIFNIBJGIJNJNLIJCANDBPECKDEP
{
    using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;

    /// <summary>A family kind with three more reference elements.</summary>
    public class ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC : FamilyReferences
    {
        private readonly Element first;
        private readonly Element second;
        private readonly Element third;

        public ACOBMINKPEGAFGKNEKOMPHMLDIKAKNJOCALC(Element main, Element first, Element second, Element third) : base(main)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        public Element FBIPPMMJACGMEEHJBICBIGHLBDINNIKGPEOB()
        {
            return first;
        }

        public Element BDDJDCEHBCNFLBENIBGNFGMBKKLENLNFDAGE()
        {
            return second;
        }

        public Element LPAANLLOGHMIPMBOKHGDHKHGAOOEAMHBBOFO()
        {
            return third;
        }
    }
}
