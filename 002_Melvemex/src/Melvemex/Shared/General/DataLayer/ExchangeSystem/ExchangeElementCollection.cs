namespace Melvemex.Shared.General.DataLayer.ExchangeSystem
{
    /// <summary>
    /// The exchange elements an importer has gathered.
    /// </summary>
    public class ExchangeElementCollection : IExchangeElementCollection
    {
    }
}
