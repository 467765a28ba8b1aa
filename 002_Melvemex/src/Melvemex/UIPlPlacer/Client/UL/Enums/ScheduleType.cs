namespace Melvemex.UIPlPlacer.Client.UL.Enums
{
    /// <summary>The schedules the add-in can copy into a project from its templates.</summary>
    public enum ScheduleType
    {
        PipingSchedule,
        FittingsSchedule,
        BendableSchedule
    }
}
