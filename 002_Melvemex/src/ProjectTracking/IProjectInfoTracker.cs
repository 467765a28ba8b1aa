namespace ProjectTracking
{
    /// <summary>
    /// Service contract of the project-information tracker (ProjectInfoTracker); it is registered
    /// and resolved under this type, and no member is called through it.
    /// </summary>
    public interface IProjectInfoTracker
    {
    }
}
