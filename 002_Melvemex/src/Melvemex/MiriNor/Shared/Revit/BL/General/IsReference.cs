namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>
    /// The "Is Reference" setting of a reference plane, as the integer its parameter stores;
    /// Undefined is the plane without that parameter.
    /// </summary>
    public enum IsReference
    {
        Undefined = -1,
        Left = 0,
        CenterLeftRight = 1,
        Right = 2,
        Front = 3,
        CenterFrontBack = 4,
        Back = 5,
        Bottom = 6,
        CenterElevation = 7,
        Top = 8,
        NotAReference = 12,
        StrongReference = 13,
        WeakReference = 14
    }
}
