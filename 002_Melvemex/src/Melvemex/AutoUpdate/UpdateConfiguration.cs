using System;
using System.IO;
using System.Reflection;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Where the update of one product is described and kept: the manifest address, the product's
    /// assembly (its version is the installed one) and the local folder the update is put in.
    /// </summary>
    public sealed class UpdateConfiguration
    {
        private readonly string _manifestUrl;
        private readonly Assembly _productAssembly;
        private readonly string _updateDirectory;

        public UpdateConfiguration(string manifestUrl, Assembly productAssembly, string appName)
        {
            if (string.IsNullOrWhiteSpace(manifestUrl))
                throw new ArgumentNullException(nameof(manifestUrl));
            if (productAssembly == null)
                throw new ArgumentNullException(nameof(productAssembly));
            if (string.IsNullOrWhiteSpace(appName))
                throw new ArgumentNullException(nameof(appName));

            _manifestUrl = manifestUrl;
            _productAssembly = productAssembly;
            _updateDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName, "Update");
            // The update manager watches this folder from its parent, so both are made when missing.
            Directory.CreateDirectory(_updateDirectory);
        }

        public string ManifestUrl() => _manifestUrl;

        public Assembly ProductAssembly() => _productAssembly;

        public string UpdateDirectory() => _updateDirectory;

        /// <summary>Folder the manifest's relative download addresses are resolved against.</summary>
        public string UpdateLocation() => _manifestUrl.Substring(0, _manifestUrl.LastIndexOf('/') + 1);
    }
}
