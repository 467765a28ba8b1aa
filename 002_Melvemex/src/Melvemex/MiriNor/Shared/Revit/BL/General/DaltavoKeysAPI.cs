namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>Keys of the settings kept in the project information's extended data.</summary>
    public static class DaltavoKeysAPI
    {
        public const string UseNominalePipeDiameterKey = "UseNominalePipeDiameter";
    }
}
