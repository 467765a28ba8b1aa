namespace BrarivoPlPlacer.Validation
{
    /// <summary>
    /// The shared collection check that Validations.CheckCount forwards to: it keeps the largest
    /// element count the caller expects, for the collection checks that read it.
    /// </summary>
    internal sealed class CollectionCheck
    {
        private static readonly CollectionCheck current = new CollectionCheck();

        private CollectionCheck() { }

        public static CollectionCheck Current
        {
            get { return current; }
        }

        /// <summary>The element count last given to MaxCount; null before any.</summary>
        public int? Limit { get; private set; }

        public void MaxCount(int count)
        {
            Limit = count;
        }
    }
}
