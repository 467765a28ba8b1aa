/*
 * Finds which of four products is installed. Under one machine-wide registry key it opens each
 * product's subkey named in ProductKeys, picks the last version subkey listed there, and checks
 * that a file exists under that version's path value. Unlike the single-match detectors, every
 * product that passes is recorded. ActiveProduct ends up as the last match in ProductKeys
 * enumeration order. isInstalled is set from the InstalledProducts count, and once true it is not
 * recomputed.
 */
namespace ProductDetection
{
    public class VersionedClassDetector : ProductDetector
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VersionedClassDetector()
        {
            AppRuntime.Current.Initialize();
            ProductIds.Add(ProtectedStrings.Table.Get(24750), 1095499814);
            ProductKeys.Add(ProtectedStrings.Table.Get(24750), ProtectedStrings.Table.Get(25808));
            ProductIds.Add(ProtectedStrings.Table.Get(24776), 1095499815);
            ProductKeys.Add(ProtectedStrings.Table.Get(24776), ProtectedStrings.Table.Get(25816));
            ProductIds.Add(ProtectedStrings.Table.Get(24802), 1095499816);
            ProductKeys.Add(ProtectedStrings.Table.Get(24802), ProtectedStrings.Table.Get(25824));
            ProductIds.Add(ProtectedStrings.Table.Get(25360), 1095499817);
            ProductKeys.Add(ProtectedStrings.Table.Get(25360), ProtectedStrings.Table.Get(25832));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsInstalled()
        {
            if (!isInstalled)
            {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProtectedStrings.Table.Get(25840), false);
                if (registryKey != null)
                {
                    foreach (string current in ProductKeys.Keys)
                    {
                        string name = ProductKeys[current];
                        Microsoft.Win32.RegistryKey registryKey2 = registryKey.OpenSubKey(name, false);
                        // Requiring SubKeyCount > 0 keeps the index below at zero or more. The
                        // ContainsKey check skips products already recorded.
                        if (registryKey2 != null && !InstalledProducts.ContainsKey(current) && registryKey2.SubKeyCount > 0)
                        {
                            // Takes the last name in the order GetSubKeyNames returns. With
                            // subkeys "1.0" and "2.0" listed in that order, "2.0" is chosen; no
                            // sorting is done here.
                            string text = registryKey2.GetSubKeyNames().GetValue(registryKey2.SubKeyCount - 1).ToString();
                            if (text != null)
                            {
                                Microsoft.Win32.RegistryKey registryKey3 = registryKey2.OpenSubKey(text);
                                if (registryKey3 != null)
                                {
                                    // The path value may be missing from the version key, in
                                    // which case the product is not counted.
                                    object pathValue = registryKey3.GetValue(ProtectedStrings.Table.Get(24882));
                                    string text2 = pathValue != null ? pathValue.ToString() : null;
                                    registryKey3.Close();
                                    // The path and the file suffix are joined without a separator,
                                    // so the path value must already end where the suffix is meant
                                    // to begin.
                                    if (text2 != null && System.IO.File.Exists(text2 + ProtectedStrings.Table.Get(25904)))
                                    {
                                        ActiveProduct = current;
                                        InstalledProducts.Add(current, ProductIds[current]);
                                    }
                                }
                            }
                            registryKey2.Close();
                        }
                    }
                    registryKey.Close();
                    // This is false when the base key exists but no product's version path points
                    // to an existing file.
                    isInstalled = InstalledProducts.Count > 0;
                }
            }
            return isInstalled;
        }
    }
}
