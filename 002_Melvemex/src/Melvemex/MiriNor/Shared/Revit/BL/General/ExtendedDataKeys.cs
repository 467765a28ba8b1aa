using System.Collections.Generic;

namespace Melvemex.MiriNor.Shared.Revit.BL.General {
    /// <summary>
    /// The keys in use in element extended data. A key removed from an element's data is given up
    /// here too.
    /// </summary>
    public static class ExtendedDataKeys {
        public static readonly KeyRegistry Registry = new KeyRegistry();

        public class KeyRegistry {
            private readonly HashSet<string> keys = new HashSet<string>();

            public bool Unregister(string key) {
                lock (keys) {
                    return keys.Remove(key);
                }
            }
        }
    }
}
