namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>
    /// How a family parameter found in a family compares with the one asked for. None is no
    /// result at all; Undefined is a result not (yet) worked out.
    /// </summary>
    public enum EParameterExistence
    {
        None = 0,
        Undefined,
        DoesNotExist,
        Exists,
        Differs_DataType,
        Differs_IsReadonly,
        Differs_IsInstance,
        Differs_Identification,
        Differs_IsInstanceAndIdentification,
        Differs_IsBuiltInParameter,
        Differs_IsInstanceAndBuiltInParameter
    }
}
