using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>A point projected onto one face of a host: the face and the projection result.</summary>
    public class HHEJNJCGCCJDEBOMLKNADNMADELGKCOGGLAO
    {
        private Face face;

        private IntersectionResult projection;

        private RevitLinkInstance linkInstance;

        public void BDGJICMLHNKALNLGABBJOCMMINDGMPNMOODI(Face value)
        {
            face = value;
        }

        public void DEPBCAHGILMGDOCKMHPKAAHPLHHANDHLIPFH(IntersectionResult value)
        {
            projection = value;
        }

        public IntersectionResult HGENIGFLKAIPMMJGNFJGPPMKDCJJKBFLFKGG() => projection;

        /// <summary>The link instance whose document the face belongs to (the projection is in its coordinates).</summary>
        public void ELHNEGHICANDKBAIJLPEIAFKFJDNBLNGALIL(RevitLinkInstance value)
        {
            linkInstance = value;
        }
    }
}
