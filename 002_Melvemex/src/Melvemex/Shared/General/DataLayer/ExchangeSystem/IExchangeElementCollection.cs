namespace Melvemex.Shared.General.DataLayer.ExchangeSystem
{
    /// <summary>
    /// The model-exchange elements a model writer fills (no member of it is called by the code in
    /// the tree yet).
    /// </summary>
    public interface IExchangeElementCollection
    {
    }
}
