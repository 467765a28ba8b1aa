namespace BrarivoPlPlacer.Diagnostics
{
    /// <summary>
    /// Argument checks of the change tracking; a null argument throws ArgumentNullException (the
    /// shared Guard check).
    /// </summary>
    internal static class AssertionHelper
    {
        public static void ArgumentNotNull(object argument)
        {
            Guarding.Guard.ArgumentNotNull(argument);
        }
    }
}
