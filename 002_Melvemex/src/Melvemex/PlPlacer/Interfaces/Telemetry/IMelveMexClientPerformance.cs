/*
 * Declares a get/set method pair for whether client performance is tracked.
 */
namespace Melvemex.PlPlacer.Interfaces.Telemetry
{
    public interface IMelveMexClientPerformance
    {
        bool GetIsPerformanceTracked();

        void SetIsPerformanceTracked(bool value);
    }
}
