namespace PlPlacer.Tags
{
    /// <summary>Creates the size tags of the bendable pipes and bends; each call tells whether the tags were created.</summary>
    public interface ITagManager
    {
        bool CreateBendableBendSizeTags();

        bool CreateBendablePipeSizeTags();
    }
}
