/*
 * Holds one string key and value; the explicit cast builds a KeyValuePair from them and throws on
 * a null AttributeSet because it reads its fields.
 */
namespace Melvemex.PlPlacer.Client.BL.Attributes
{
    public class AttributeSet
    {
        public string Key;
        public string Value;

        public AttributeSet() { }
        public AttributeSet(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public static explicit operator System.Collections.Generic.KeyValuePair<string, string>(AttributeSet set) => new System.Collections.Generic.KeyValuePair<string, string>(set.Key, set.Value);
    }
}
