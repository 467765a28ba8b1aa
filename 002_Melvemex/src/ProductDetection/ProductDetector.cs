using System;
using System.Collections.Generic;

namespace ProductDetection
{
    /// <summary>
    /// Base of the product detectors, on the scheme of ApplicationDetection.ApplicationDetector: the known
    /// products (name to id, and name to registry key), the products found installed, and the one
    /// taken as active.
    /// </summary>
    public abstract class ProductDetector
    {
        /// <summary>Known product names and their ids.</summary>
        protected readonly Dictionary<string, int> ProductIds = new Dictionary<string, int>();

        /// <summary>Known product names and the registry key or value that identifies each.</summary>
        protected readonly Dictionary<string, string> ProductKeys = new Dictionary<string, string>();

        /// <summary>Products found installed, name to id.</summary>
        protected readonly Dictionary<string, int> InstalledProducts = new Dictionary<string, int>();

        /// <summary>The product detection settled on; null until one is found.</summary>
        protected string ActiveProduct;

        /// <summary>Cached positive result of <see cref="IsInstalled"/>.</summary>
        protected bool isInstalled;

        /// <summary>Detects whether any known product is installed.</summary>
        public abstract bool IsInstalled();

        /// <summary>Runs detection, then tells whether the named product was found.</summary>
        public bool IsProductInstalled(string name)
        {
            IsInstalled();
            return InstalledProducts.ContainsKey(name);
        }

        /// <summary>Starts the named product's application; detectors that cannot start one throw NotSupportedException.</summary>
        public virtual object CreateApplication(string name)
        {
            throw new NotSupportedException();
        }

        /// <summary>Starts the active product's application; detectors that cannot start one throw NotSupportedException.</summary>
        public virtual object CreateApplication()
        {
            throw new NotSupportedException();
        }
    }
}
