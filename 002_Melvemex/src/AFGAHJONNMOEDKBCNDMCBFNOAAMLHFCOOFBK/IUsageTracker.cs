namespace AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK
{
    /// <summary>
    /// The add-in's usage tracker, resolved from the service locator under key 1718 (registered by
    /// the command initializer). Declared are the calls of the schedules dialog, the placer, the node solver and the content browser.
    /// </summary>
    public interface IUsageTracker
    {
        /// <summary>Records one usage event: its id and a value (callers pass an empty one).</summary>
        void TrackEvent(string eventId, string value);

        /// <summary>Records the placing of a web-service article (placer, ProductPlacer).</summary>
        void TrackArticlePlacement(Melvemex.PlPlacer.TransferLayer.DTOTrackingInfo trackingInfo);

        /// <summary>Records a fitting placed by the node solver.</summary>
        void TrackNodeSolverFitting(Melvemex.NodeSolver.TransferLayer.DTO.DTONodeSolverTrackingInfo trackingInfo);

        /// <summary>Records a content-browser download (ContentBrowserService).</summary>
        void TrackContentBrowserDownload(Melvemex.PlPlacer.TransferLayer.DTOMCBTrackingInfo trackingInfo);
    }
}
