namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM face of the shared key/value table KeyValueTable: is-on check, lookup, write, switch on, switch off.
    /// </summary>
    [ComVisible(true)]
    public interface IKeyValueTable
    {
        bool IsEnabled();

        string GetValue(string key);

        void SetValue(string key, string value);

        void Enable();

        void Disable();
    }
}
