namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM face of FileNameService: unique file names against a collection of names already taken.
    /// </summary>
    [ComVisible(true)]
    public interface IFileNameService
    {
        string GetUniqueFileNameWithPrefix(string fileName, ComStringCollection existingNames, string format);

        string GetUniqueFileNameWithSuffix(string fileName, ComStringCollection existingNames, string format);

        string GetUniqueFileNameWithSuffixBeforeExtension(string fileName, ComStringCollection existingNames, string format);
    }
}
