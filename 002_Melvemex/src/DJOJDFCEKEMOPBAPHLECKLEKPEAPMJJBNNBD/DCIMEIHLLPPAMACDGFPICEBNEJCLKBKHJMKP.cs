using System;
using System.Collections.Generic;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace DJOJDFCEKEMOPBAPHLECKLEKPEAPMJJBNNBD
{
    /// <summary>
    /// The node-solver service (implemented by FGGGEPEJ…; MelvemexAPIVirtual calls it): solves
    /// virtual nodes, and takes back the solution the user chose.
    /// </summary>
    public interface DCIMEIHLLPPAMACDGFPICEBNEJCLKBKHJMKP
    {
        void GLKLFJKMDPBPBJMKJGFDGNMNNFIBCLLPHIGO(Tuple<DTONodeDefinition, DTOVirtualNodeSolution> mappedChosenSolution);

        List<Tuple<DTONode, DTOVirtualNodeSolution>> OMJMNMLEGOCLEKPECEDLDJHAFICKPHHNNDBC(IList<DTONode> lstDtoNode);
    }
}
