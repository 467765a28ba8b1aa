namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM face of StringList (the list StringListFactory hands out); carries the member StringList declares.
    /// </summary>
    [ComVisible(true)]
    public interface IStringList
    {
        void Sort();
    }
}
