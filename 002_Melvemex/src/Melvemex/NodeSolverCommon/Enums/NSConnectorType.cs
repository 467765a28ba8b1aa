/*
 * Connector cross-section: Round (0, the default) or Rectangular.
 */
namespace Melvemex.NodeSolverCommon.Enums
{
    public enum NSConnectorType
    {
        Round = 0,
        Rectangular = 1
    }
}
