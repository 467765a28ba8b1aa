// Stand-in for the vendor native-API layer (ALNativeApi, not served; outside code that can't be had). It
// replaces the library's description of a family document: the family's reference elements, by kind of
// family, and whether an extrusion's start offset is driven by a family parameter. Only what the
// family copier calls; the reference elements are given by whoever describes the family.
using Autodesk.Revit.DB;

namespace ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK
{
    /// <summary>A family document with the reference elements of its kind.</summary>
    public class FamilyDescription
    {
        private readonly Document document;
        private readonly FamilyReferences references;

        public FamilyDescription(Document document, FamilyReferences references)
        {
            this.document = document;
            this.references = references;
        }

        public FamilyReferences GetReferences()
        {
            return references;
        }

        /// <summary>True when the extrusion's start offset is tied to a parameter of the family.</summary>
        public bool HasStartOffsetParameter(Extrusion extrusion)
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

        public Element GetMainReference()
        {
            return main;
        }
    }
}

namespace ALNativeApi.HBOPHODGLDEEEKGIDBNIOBGLFNAECJKHPGNO
{
    using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;

    /// <summary>A family kind with one more reference element.</summary>
    public class TwoElementFamilyReferences : FamilyReferences
    {
        private readonly Element second;

        public TwoElementFamilyReferences(Element main, Element second) : base(main)
        {
            this.second = second;
        }

        public Element GetSecondReference()
        {
            return second;
        }
    }
}

namespace ALNativeApi.KCMGNNLKLIFNIBJGIJNJNLIJCANDBPECKDEP
{
    using ALNativeApi.GJIELMCJMBELBNBENPPNGJKODNDPMBCALKK;

    /// <summary>A family kind with three more reference elements.</summary>
    public class FourElementFamilyReferences : FamilyReferences
    {
        private readonly Element first;
        private readonly Element second;
        private readonly Element third;

        public FourElementFamilyReferences(Element main, Element first, Element second, Element third) : base(main)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        public Element GetFirstReference()
        {
            return first;
        }

        public Element GetSecondReference()
        {
            return second;
        }

        public Element GetThirdReference()
        {
            return third;
        }
    }
}
