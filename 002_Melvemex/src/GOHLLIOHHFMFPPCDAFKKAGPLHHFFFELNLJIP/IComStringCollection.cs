namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM face of ComStringCollection: the members it declares over StringCollection.
    /// </summary>
    [ComVisible(true)]
    public interface IComStringCollection
    {
        int Count { get; }

        string this[int index] { get; set; }

        int Add(string value);

        void Clear();
    }
}
