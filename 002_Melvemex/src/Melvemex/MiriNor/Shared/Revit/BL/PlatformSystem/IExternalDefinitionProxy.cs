namespace Melvemex.MiriNor.Shared.Revit.BL.PlatformSystem
{
    public interface IExternalDefinitionProxy
    {
        Autodesk.Revit.DB.ExternalDefinition GetDefinition();
    }
}
