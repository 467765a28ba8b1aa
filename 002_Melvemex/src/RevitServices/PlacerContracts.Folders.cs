namespace PlacerContracts
{
    /// <summary>
    /// Provides the folders the command's helpers read from (registered by the startup under key
    /// 1718): the schedule template folder (ScheduleCopier) and the documentation folder (AddInFamilyLoader).
    /// </summary>
    public interface IAddInFolderProvider
    {
        /// <summary>Folder holding the schedule template files.</summary>
        string GetScheduleTemplateFolder();

        /// <summary>Folder holding the documentation files.</summary>
        string GetAddInFolder();
    }

    /// <summary>
    /// Opens the add-in's documentation files (implemented by AddInFamilyLoader, registered by the command
    /// setup CommandServiceInitializer). None of its members is called through the interface in the tree.
    /// </summary>
    public interface IAddInFamilyLoader
    {
    }

    /// <summary>
    /// Lists the document's MEP system types for a module (implemented by MepSystemTypeProvider, registered by the
    /// command setup CommandServiceInitializer); the main form reads the system types of a product line's module.
    /// </summary>
    public interface IMepSystemTypeProvider
    {
        System.Collections.Generic.List<Melvemex.PlPlacer.TransferLayer.DTOSystemType> GetSystemTypes(Melvemex.PlPlacer.Shared.Enums.ModuleEnum moduleEnum);
    }
}
