namespace PlPlacer.Analytics
{
    /// <summary>
    /// Service contract of the tracking-file generator (ProjectTrackingGenerator); no member is called through it.
    /// </summary>
    public interface ITrackingGenerator
    {
    }
}
