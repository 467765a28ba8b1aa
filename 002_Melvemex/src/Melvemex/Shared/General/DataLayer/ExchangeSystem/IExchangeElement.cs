namespace Melvemex.Shared.General.DataLayer.ExchangeSystem
{
    /// <summary>
    /// An element of the model-exchange data that a model reader takes in (no member of it is
    /// called by the code in the tree yet).
    /// </summary>
    public interface IExchangeElement
    {
    }
}
