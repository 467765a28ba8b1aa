namespace Melvemex.PlPlacer.Interfaces.Actions
{
    /// <summary>
    /// Outcome of a selection action, reported next to the element ids it returns (the values of the
    /// selection's own status, PlPlacer.ElementBoxSelector.EActionStatus).
    /// </summary>
    public enum EActionStatus
    {
        ActionStatusOk = 0,
        ActionStatusCancel = 1,
        ActionStatusView3D = 2,
        ActionStatusWrongView = 3,
        ActionStatusNoVirtualNodesSelected = 4,
        ActionStatusTooLargeDistance = 5
    }
}
