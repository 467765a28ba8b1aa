/*
 * Finds which of three known products is registered by reading one value from a machine-wide
 * registry key and taking the text before its first comma as the product name. A known name sets
 * isInstalled and ActiveProduct and adds a single InstalledProducts entry. An unknown name or a
 * missing key leaves the detector not installed, so the next call reads the registry again.
 */
namespace ProductDetection
{
    public class InprocServerDetector : ProductDetector
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InprocServerDetector()
        {
            AppRuntime.Current.Initialize();
            ProductIds.Add(ProtectedStrings.Table.Get(25934), 1095499818);
            ProductIds.Add(ProtectedStrings.Table.Get(25698), 1095499819);
            ProductIds.Add(ProtectedStrings.Table.Get(25706), 1095499820);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsInstalled()
        {
            if (!isInstalled)
            {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProtectedStrings.Table.Get(25942), false);
                if (registryKey != null)
                {
                    string text = registryKey.GetValue(ProtectedStrings.Table.Get(26034))?.ToString();
                    if (text != null && text.IndexOf(',') >= 0)
                    {
                        // A value with no comma is ignored, leaving the detector not installed;
                        // "A,B" gives "A".
                        text = text.Substring(0, text.IndexOf(','));
                        if (ProductIds.ContainsKey(text))
                        {
                            isInstalled = true;
                            ActiveProduct = text;
                            InstalledProducts.Add(text, ProductIds[text]);
                        }
                    }
                    registryKey.Close();
                }
            }
            return isInstalled;
        }
    }
}
