namespace ProductAssembly.Semantic
{
    /// <summary>
    /// Keys the placer writes into an element's extended data.
    /// </summary>
    public static class PlacerConstants
    {
        /// <summary>
        /// Key of the product line id an element was placed from (written and read back by
        /// ExistingElementCheckStorage; the key text only has to be the same for both).
        /// </summary>
        public const string IMPORTED_PRODUCTLINE_ID = "IMPORTED_PRODUCTLINE_ID";
    }
}
