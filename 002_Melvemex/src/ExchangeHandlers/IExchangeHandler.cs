namespace RevitModelTools
{
    /// <summary>
    /// A handler that IExchangeHandlerRegistry registers and unregisters; no member of it is
    /// called by the code in the tree yet.
    /// </summary>
    public interface IExchangeHandler
    {
    }
}
