namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every member works on the shared instance from GetInstance, so any object of this class
    /// reads and writes the same table.
    /// </summary>
    [Guid("73CE7235-D265-40DD-BB33-642710AC6783")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class KeyValueTable : IKeyValueTable
    {
        private static KeyValueTable instance;

        private System.Collections.Generic.Dictionary<string, string> values;

        public virtual bool IsEnabled()
        {
            return GetInstance().values != null;
        }

        public virtual string GetValue(string key)
        {
            string value = null;
            // While the table is switched off, lookups return null instead of throwing.
            if (IsEnabled())
            {
                GetInstance().values.TryGetValue(key, out value);
            }
            return value;
        }

        public virtual void SetValue(string key, string value)
        {
            // Writes made while the table is off are dropped without notice.
            if (IsEnabled())
            {
                GetInstance().values[key] = value;
            }
        }

        public virtual void Enable()
        {
            // Switching on replaces the table, so any earlier entries are lost.
            Initialize();
        }

        public virtual void Disable()
        {
            GetInstance().values = null;
        }

        public static void Initialize()
        {
            GetInstance().values = new System.Collections.Generic.Dictionary<string, string>();
        }

        public static KeyValueTable GetInstance()
        {
            if (instance == null)
            {
                instance = new KeyValueTable();
                instance.values = null;
            }
            return instance;
        }
    }
}
