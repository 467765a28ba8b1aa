namespace ExchangeHandlers
{
    public interface IExchangeHandlerRegistry
    {
        /// <summary>
        /// Register and Unregister take the same type, so a handler must be unregistered with the
        /// same value it was registered with.
        /// </summary>
        void Register(RevitModelTools.IExchangeHandler value);
        void Unregister(RevitModelTools.IExchangeHandler value);
    }
}
