namespace NodeSolverServices
{
    /// <summary>
    /// Checks, before the node solver places content, that the elements it touches can be edited
    /// in a workshared model (NodeSolverPlacement.ElementCheckoutValidator does it). No caller reaches a member through
    /// this type, so none is declared.
    /// </summary>
    public interface IElementEditabilityChecker
    {
    }
}
