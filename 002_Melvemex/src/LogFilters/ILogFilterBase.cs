namespace LogFiltering
{
    /// <summary>
    /// The base interface of the log filters (ILogFilter); no member of it is called by the code
    /// in the tree yet.
    /// </summary>
    public interface ILogFilterBase
    {
    }
}
