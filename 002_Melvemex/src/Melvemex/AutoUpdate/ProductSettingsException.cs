using System;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// The product assembly lacks an attribute the update check needs (company, title).
    /// </summary>
    [Serializable]
    public class ProductSettingsException : Exception
    {
        public ProductSettingsException(string message) : base(message)
        {
        }
    }
}
