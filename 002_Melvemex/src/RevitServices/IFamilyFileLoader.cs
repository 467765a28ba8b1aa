namespace RevitServices
{
    /// <summary>
    /// Makes sure a family from a file is present in the document (implemented by FamilyFileLoader; the
    /// documentation opener AddInFamilyLoader calls it). The member its callers use.
    /// </summary>
    public interface IFamilyFileLoader
    {
        /// <summary>
        /// a is the family file path, b an optional type name, c the type name checked first and d
        /// whether loading is allowed; null on failure.
        /// </summary>
        bool? EnsureFamilyLoaded(string a, string b, string c, bool d);
    }
}
