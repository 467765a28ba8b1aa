using Melvemex.UIPlPlacer.Client.UL.Enums;

namespace OGCJFOEALLCGJELDDGBBBGBIBJEOPIEDMOKH
{
    /// <summary>Schedule manager: whether a schedule's template exists, and copying it into the document.</summary>
    public interface NPELADFIDCKCEBJOEBBMOANJBLICPFIPLCMJ
    {
        bool KPOHABGNDACFBBMMLKJBGGIHIIECLDHNFFIG(ScheduleType scheduleType);

        /// <summary>Whether none of the brand's schedules is in the document yet.</summary>
        bool KFCALGJMJIFEFBADMMJIGFPJMEHENDNPNLIG();

        void MCIBPHKKOHCDCLOCPFHFEJKCKICGPIDAMDFC(ScheduleType scheduleType, int filterFieldIndex);
    }
}
