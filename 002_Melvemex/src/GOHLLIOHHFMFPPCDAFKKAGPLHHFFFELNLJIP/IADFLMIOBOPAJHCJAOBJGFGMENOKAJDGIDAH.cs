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
    public class IADFLMIOBOPAJHCJAOBJGFGMENOKAJDGIDAH : HMBELNBKNOHHCCNJCNHAGGEDCCAMOLHBNBND
    {
        private static IADFLMIOBOPAJHCJAOBJGFGMENOKAJDGIDAH instance;

        private System.Collections.Generic.Dictionary<string, string> values;

        public virtual bool CFOCOAMPJILFPFDAOIHPLMLENLDMOFNBAPDA()
        {
            return GetInstance().values != null;
        }

        public virtual string BLDMKJPKKJDGPADDBPMPDAAHNCFOBDFCBCNJ(string key)
        {
            string value = null;
            // While the table is switched off, lookups return null instead of throwing.
            if (CFOCOAMPJILFPFDAOIHPLMLENLDMOFNBAPDA())
            {
                GetInstance().values.TryGetValue(key, out value);
            }
            return value;
        }

        public virtual void JKAANAEGKIICLJNAPFJPBKGJLOIAIMDBLNNK(string key, string value)
        {
            // Writes made while the table is off are dropped without notice.
            if (CFOCOAMPJILFPFDAOIHPLMLENLDMOFNBAPDA())
            {
                GetInstance().values[key] = value;
            }
        }

        public virtual void GJBNLBIKMJJMOOFLOIELECBNEPLOKDEJPHNJ()
        {
            // Switching on replaces the table, so any earlier entries are lost.
            Initialize();
        }

        public virtual void EOCIPMDPAKHJFEBFMFBBKHHENKLMHLFPAPEG()
        {
            GetInstance().values = null;
        }

        public static void Initialize()
        {
            GetInstance().values = new System.Collections.Generic.Dictionary<string, string>();
        }

        public static IADFLMIOBOPAJHCJAOBJGFGMENOKAJDGIDAH GetInstance()
        {
            if (instance == null)
            {
                instance = new IADFLMIOBOPAJHCJAOBJGFGMENOKAJDGIDAH();
                instance.values = null;
            }
            return instance;
        }
    }
}
