/*
 * Stores objects under string keys for COM callers; setters and getters pass keys, and getters
 * found values, through Validation.Guard checks, while the Try getter returns false instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SysForms = System.Windows.Forms;
using SysDraw = System.Drawing;

using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace Collections
{
    [Guid("DAA93C8E-EAD0-4203-BD97-56209DAC4A8C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ValueDictionary : Dictionary<string, object>, IValueDictionary
    {
        public void SetDictionaryValue(string key, object value)
        {
            Validation.Guard.NotNull((object)key);
            Validation.Guard.NotEmpty(key);
            // Adds a new key or overwrites an existing one; only the last set value stays.
            this[key] = value;
        }

        public void GetDictionaryValue(string key, out object value)
        {
            Validation.Guard.NotNull((object)key);
            Validation.Guard.NotEmpty(key);
            // A missing key and a stored null both reach the guards here.
            Validation.Guard.True(TryGetValue(key, out value));
            Validation.Guard.NotNull(value);
        }

        public bool TryGetDictionaryValue(string key, out object value)
        {
            value = null;
            // Tested first since Dictionary throws on a null key; an empty key returns false with
            // value null.
            if (key == null || key.Length == 0)
            {
                return false;
            }
            return TryGetValue(key, out value);
        }

        public void SetDictionaryValueGeneric<T>(string key, T value)
        {
            Validation.Guard.NotNull((object)key);
            Validation.Guard.NotEmpty(key);
            this[key] = value;
        }

        public void GetDictionaryValueGeneric<T>(string key, out T value)
        {
            Validation.Guard.NotNull((object)key);
            Validation.Guard.NotEmpty(key);
            object temp_object;
            Validation.Guard.True(TryGetValue(key, out temp_object));
            Validation.Guard.NotNull(temp_object);
            // Throws InvalidCastException on mismatch; a boxed int read as long fails, as unboxing
            // needs the exact type.
            value = (T)temp_object;
        }

        public IValueDictionary Clone()
        {
            ValueDictionary semi_cloned_dict = new ValueDictionary();
            foreach (KeyValuePair<string, object> entry in this)
            {
                // Values are copied by reference, so changing a stored object shows in both
                // dictionaries.
                semi_cloned_dict.Add(entry.Key, entry.Value);
            }
            return semi_cloned_dict;
        }
    }
}
