/*
 * Two update-status enums: a public one with four states and an internal one with eight, adding
 * skip, remind-me and communication-exception states.
 */
namespace Melvemex.AutoUpdate
{
    public enum UpdateStatus
    {
        Handled = 0,
        CheckNotStarted = 1,
        CheckInProgress = 2,
        Mandatory = 3
    }

    internal enum UpdateStatusInternal
    {
        NotChecked = 0,
        CheckNotCompleted = 1,
        NoUpdateAvailable = 2,
        UpdateAvailable = 3,
        SkipThisVersion = 4,
        RemindMeInProgress = 5,
        UpdateMandatory = 6,
        CommunicationException = 7
    }
}
