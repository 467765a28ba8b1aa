/*
 * Finds a product registered for COM under HKEY_CLASSES_ROOT and creates instances of it by
 * ProgID. IsInstalled treats the product as installed once the base class key exists. It takes the
 * active product from the default value of one subkey, then adds every known product whose
 * prefixed ProgID key also exists. The two CreateApplication overloads run an installed check
 * first and return null when it fails.
 */
namespace ProductDetection
{
    public class ComProductDetector : ProductDetector
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ComProductDetector()
        {
            AppRuntime.Current.Initialize();
            ProductIds.Add(ProtectedStrings.Table.Get(25698), 1095499810);
            ProductIds.Add(ProtectedStrings.Table.Get(25706), 1095499811);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsInstalled()
        {
            if (!isInstalled)
            {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ProtectedStrings.Table.Get(25714), false);
                if (registryKey != null)
                {
                    // This flag is set as soon as the base key exists, before any product is
                    // recognised. IsInstalled can therefore return true while InstalledProducts is
                    // empty.
                    isInstalled = true;
                    Microsoft.Win32.RegistryKey registryKey2 = registryKey.OpenSubKey(ProtectedStrings.Table.Get(25752), false);
                    registryKey.Close();
                    if (registryKey2 != null)
                    {
                        // Reads the key's default value; an absent value reads as empty.
                        string text = registryKey2.GetValue("", string.Empty).ToString();
                        registryKey2.Close();
                        string text2 = text;
                        // Keeps the text after the last dot: "A.B.C" gives "C". With no dot,
                        // LastIndexOf returns -1, so the whole string is kept, and an empty value
                        // gives an empty name.
                        ActiveProduct = text2.Substring(text2.LastIndexOf('.') + 1);
                        // ActiveProduct keeps the parsed name even when it is not a known product;
                        // only known names are recorded.
                        if (ProductIds.ContainsKey(ActiveProduct))
                        {
                            InstalledProducts.Add(ActiveProduct, ProductIds[ActiveProduct]);
                        }
                        foreach (string text3 in ProductIds.Keys)
                        {
                            string name = ProtectedStrings.Table.Get(25768) + text3;
                            registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(name, false);
                            // The ContainsKey check stops the product already added from the
                            // default value from being added twice.
                            if (registryKey != null && !InstalledProducts.ContainsKey(text3))
                            {
                                InstalledProducts.Add(text3, ProductIds[text3]);
                            }
                        }
                    }
                }
            }
            return isInstalled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object CreateApplication(string name)
        {
            object result = null;
            // The ProgID is built from the same prefix that IsInstalled probes, plus the given
            // name.
            if (IsProductInstalled(name))
            {
                result = System.Activator.CreateInstance(System.Type.GetTypeFromProgID(ProtectedStrings.Table.Get(25768) + name));
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object CreateApplication()
        {
            object result = null;
            if (IsInstalled())
            {
                // Uses the base key's name itself as the ProgID, so no particular product is
                // chosen.
                result = System.Activator.CreateInstance(System.Type.GetTypeFromProgID(ProtectedStrings.Table.Get(25714)));
            }
            return result;
        }
    }
}
