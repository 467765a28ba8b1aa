using System.Collections.Generic;

namespace CurveSplitting
{
    public interface IKeyProvider
    {
        /// <summary>
        /// The two arguments share one type and are named for the start and the end of a string.
        /// </summary>
        List<NodeSolverModel.NSElement> GetKeys(NodeSolverModel.NSCurve stringInitials, NodeSolverModel.NSCurve stringEnds);
    }
}
