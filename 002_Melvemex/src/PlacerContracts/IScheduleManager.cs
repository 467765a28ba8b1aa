using Melvemex.UIPlPlacer.Client.UL.Enums;

namespace PlacerContracts
{
    /// <summary>Schedule manager: whether a schedule's template exists, and copying it into the document.</summary>
    public interface IScheduleManager
    {
        bool HasScheduleTemplate(ScheduleType scheduleType);

        /// <summary>Whether none of the brand's schedules is in the document yet.</summary>
        bool HasNoBrandedSchedules();

        void CreateSchedule(ScheduleType scheduleType, int filterFieldIndex);
    }
}
