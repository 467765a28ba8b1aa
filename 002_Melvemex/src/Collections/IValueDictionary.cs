using System.Runtime.InteropServices;

namespace Collections
{
    /// <summary>
    /// The COM face of ValueDictionary: string keys to values.
    /// </summary>
    [ComVisible(true)]
    public interface IValueDictionary
    {
        void SetDictionaryValue(string key, object value);

        void GetDictionaryValue(string key, out object value);

        bool TryGetDictionaryValue(string key, out object value);

        IValueDictionary Clone();
    }
}
