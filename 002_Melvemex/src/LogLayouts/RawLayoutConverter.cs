namespace LogLayouts
{
    /// <summary>
    /// The converter type named on IRawLayout; no member of it is called by the code in the tree
    /// yet.
    /// </summary>
    public class RawLayoutConverter
    {
    }
}
