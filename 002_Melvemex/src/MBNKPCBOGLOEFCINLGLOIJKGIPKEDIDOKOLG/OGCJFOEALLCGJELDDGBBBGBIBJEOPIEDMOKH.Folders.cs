namespace OGCJFOEALLCGJELDDGBBBGBIBJEOPIEDMOKH
{
    /// <summary>
    /// Provides the folders the command's helpers read from (registered by the startup under key
    /// 1718): the schedule template folder (ILCLOKDB…) and the documentation folder (DKGDNGHI…).
    /// </summary>
    public interface CBGLBPEGBGMBCEBFCDFGEFDOLJDOIGFIDCDM
    {
        /// <summary>Folder holding the schedule template files.</summary>
        string GEFIFDCEHILBIDBFCKBKILCENAMNFJCPGFJA();

        /// <summary>Folder holding the documentation files.</summary>
        string JAJBGIOHHHKFNNGDJHDLOHILKNLLMKCFBPHE();
    }

    /// <summary>
    /// Opens the add-in's documentation files (implemented by DKGDNGHI…, registered by the command
    /// setup LLALAFMO…). None of its members is called through the interface in the tree.
    /// </summary>
    public interface BKPODBMKHJGGKMJNDILKKOAENILADPCOENHH
    {
    }

    /// <summary>
    /// Lists the document's MEP system types for a module (implemented by MACCBMNJ…, registered by the
    /// command setup LLALAFMO…); the main form reads the system types of a product line's module.
    /// </summary>
    public interface KFIBILMEHKGJMDOMPMKHAAAGCPDLODGKIAJA
    {
        System.Collections.Generic.List<Melvemex.PlPlacer.TransferLayer.DTOSystemType> JNPIHEADMLJMKIFNJMBNMPBKFOFOEEFDLLJO(Melvemex.PlPlacer.Shared.Enums.ModuleEnum moduleEnum);
    }
}
