namespace Melvemex.Shared.General.DataLayer.ExchangeSystem
{
    /// <summary>
    /// An importer of exchange elements into the model (implemented by ExchangeElementImporter).
    /// </summary>
    public interface IElementImporter
    {
    }
}
