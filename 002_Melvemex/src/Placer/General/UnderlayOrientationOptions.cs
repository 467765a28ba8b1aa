namespace Placer.General
{
    /// <summary>
    /// Which way a plan view's underlay looks: Floor (stored 0) or RoomCeiling (stored 1);
    /// Undefined when the view has no underlay orientation parameter.
    /// </summary>
    public enum UnderlayOrientationOptions
    {
        Undefined = -1,
        Floor = 0,
        RoomCeiling = 1
    }
}
