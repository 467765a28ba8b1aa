namespace PlPlacer.Extensions
{
    /// <summary>
    /// The null check the fitting accessors make on instances, parameters and transforms: a null
    /// throws ArgumentNullException naming the given text (the check of Validation.Guard).
    /// </summary>
    internal static class AssertExtensions
    {
        public static void AssertNotNull(this object value, string name)
        {
            Validation.Guard.NotNull(value, name);
        }
    }
}
