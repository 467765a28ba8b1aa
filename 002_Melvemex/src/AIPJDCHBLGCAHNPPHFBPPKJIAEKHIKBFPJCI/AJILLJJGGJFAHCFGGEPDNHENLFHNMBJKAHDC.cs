using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace AIPJDCHBLGCAHNPPHFBPPKJIAEKHIKBFPJCI
{
    /// <summary>
    /// One placed fitting of a solution: its element id, each solution connection paired with the
    /// fitting's connector that points the same way, and whether it was already chained.
    /// </summary>
    public class AJILLJJGGJFAHCFGGEPDNHENLFHNMBJKAHDC
    {
        private bool beingConnected;

        public AJILLJJGGJFAHCFGGEPDNHENLFHNMBJKAHDC(ElementId id)
        {
            Id = id;
            BFNMOADBKHJGIOCNKJBMMNDOIJHAMFKDNLNO = new List<KeyValuePair<DTOConnection, Connector>>();
        }

        public ElementId Id { get; }

        public List<KeyValuePair<DTOConnection, Connector>> BFNMOADBKHJGIOCNKJBMMNDOIJHAMFKDNLNO { get; }

        public bool BAPHPKLNNCAPGMNHBNPNKKIKEPEEHHAIOKEG() => beingConnected;

        public void LGLPKAAOMDDKMMHNGDJEGCKMBAPKMCLIGGPD(bool value) => beingConnected = value;
    }
}
