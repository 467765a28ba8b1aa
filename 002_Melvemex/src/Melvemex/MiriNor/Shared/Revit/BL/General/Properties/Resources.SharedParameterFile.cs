namespace Melvemex.MiriNor.Shared.Revit.BL.General.Properties
{
    internal partial class Resources
    {
        /// <summary>The text of the shared-parameter file the add-in writes out (Resources.resx).</summary>
        internal static string SharedParameterFileContent()
        {
            return ResourceManager.GetString(@"SharedParameterFileContent", resourceCulture);
        }
    }
}
