/*
 * Declares two tracking calls, each taking a method name and a string payload.
 */
namespace Melvemex.PlPlacer.Interfaces.Telemetry
{
    public interface IFacadeTrackingInterface
    {
        void TrackConfiguration(string methodName, string configuration);

        void TrackProgress(string methodName, string progress);
    }
}
