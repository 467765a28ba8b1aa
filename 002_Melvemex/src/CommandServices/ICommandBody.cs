namespace CommandServices
{
    /// <summary>
    /// The step the command base (GatedCommandBase) runs last, after both setup steps (implemented by
    /// NodeSolverPlacement.NodeSolutionHandler).
    /// </summary>
    public interface ICommandBody
    {
        void Run();
    }
}
