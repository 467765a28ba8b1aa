/*
 * Finds out which of six known products is installed by matching a machine-wide registry value
 * against each product's key, then checking that a file exists under a path read from the same
 * registry key. The constructor fills the inherited ProductIds and ProductKeys maps, using the
 * same product name as the key in both. IsInstalled walks ProductKeys and records the first
 * product that passes both checks as ActiveProduct and in InstalledProducts. It stores the outcome
 * in the inherited isInstalled flag.
 */
namespace ProductDetection
{
    public class AppHomeProductDetector : ProductDetector
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AppHomeProductDetector()
        {
            AppRuntime.Current.Initialize();
            // Each product name is added to ProductIds and ProductKeys as a pair, so IsInstalled
            // can look up an id for any name it finds in ProductKeys.
            ProductIds.Add(ProtectedStrings.Table.Get(24750), 1095499804);
            ProductKeys.Add(ProtectedStrings.Table.Get(24750), ProtectedStrings.Table.Get(25186));
            ProductIds.Add(ProtectedStrings.Table.Get(24776), 1095499805);
            ProductKeys.Add(ProtectedStrings.Table.Get(24776), ProtectedStrings.Table.Get(25244));
            ProductIds.Add(ProtectedStrings.Table.Get(24802), 1095499806);
            ProductKeys.Add(ProtectedStrings.Table.Get(24802), ProtectedStrings.Table.Get(25302));
            ProductIds.Add(ProtectedStrings.Table.Get(25360), 1095499807);
            ProductKeys.Add(ProtectedStrings.Table.Get(25360), ProtectedStrings.Table.Get(25372));
            ProductIds.Add(ProtectedStrings.Table.Get(25430), 1095499808);
            ProductKeys.Add(ProtectedStrings.Table.Get(25430), ProtectedStrings.Table.Get(25442));
            ProductIds.Add(ProtectedStrings.Table.Get(25500), 1095499809);
            ProductKeys.Add(ProtectedStrings.Table.Get(25500), ProtectedStrings.Table.Get(25512));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsInstalled()
        {
            // Only a true result is cached: after a false result, the next call reads the registry
            // again.
            if (!isInstalled)
            {
                // The key is opened read-only. If it is absent, isInstalled stays false and
                // InstalledProducts is left untouched.
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProtectedStrings.Table.Get(25570), false);
                if (registryKey != null)
                {
                    object value = registryKey.GetValue(ProtectedStrings.Table.Get(23932));
                    if (value != null)
                    {
                        string installedValue = value.ToString();
                        // A product counts only when its key equals the installed value and the
                        // path value plus the file suffix names an existing file. The loop stops
                        // at the first such product, so at most one product is recorded.
                        foreach (string current in ProductKeys.Keys)
                        {
                            if (ProductKeys[current] == installedValue)
                            {
                                // The variable value is reused here to hold the install path,
                                // which is read only after the key has matched.
                                value = registryKey.GetValue(ProtectedStrings.Table.Get(24882));
                                if (value != null && System.IO.File.Exists(value.ToString() + ProtectedStrings.Table.Get(25660)))
                                {
                                    ActiveProduct = current;
                                    InstalledProducts.Add(current, ProductIds[current]);
                                    break;
                                }
                            }
                        }
                    }
                    registryKey.Close();
                    // If the installed value is missing, or no product passes both checks,
                    // InstalledProducts stays empty and this sets false.
                    isInstalled = InstalledProducts.Count > 0;
                }
            }
            return isInstalled;
        }
    }
}
