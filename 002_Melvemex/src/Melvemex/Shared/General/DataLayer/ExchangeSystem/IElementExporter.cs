namespace Melvemex.Shared.General.DataLayer.ExchangeSystem
{
    /// <summary>
    /// An exporter of model elements into exchange elements (implemented by RevitElementExporter).
    /// </summary>
    public interface IElementExporter
    {
    }
}
