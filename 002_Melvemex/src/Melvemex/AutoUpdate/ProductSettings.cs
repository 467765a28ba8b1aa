namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Name the update check reports the product under.
    /// </summary>
    public sealed class ProductSettings
    {
        public ProductSettings(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; }
    }
}
