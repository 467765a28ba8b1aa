/*
 * Internal unit for a remind-later delay: minutes, hours or days.
 */
namespace Melvemex.AutoUpdate.AutoUpdateDotNET
{
    internal enum RemindLaterFormat
    {
        Minutes = 0,
        Hours = 1,
        Days = 2
    }
}
