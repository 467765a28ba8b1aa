/*
 * Declares the client's tracking calls: a start and a stop method, plus methods that record
 * configuration strings or the general, MCB and node solver tracking DTOs.
 */
using Melvemex.NodeSolver.TransferLayer.DTO;

using Melvemex.PlPlacer.TransferLayer;

namespace Melvemex.PlPlacer.Interfaces.Client
{
    public interface IMelveMexClientTracking
    {
        void StartTracking();
        void StopTracking();
        void TrackConfiguration(string methodName, string configuration);
        void TrackInfo(DTOTrackingInfo dTOTrackingInfo);
        void TrackMcbInfo(DTOMCBTrackingInfo dTOMCBTrackingInfo);
        void TrackNodeSolverInfo(DTONodeSolverTrackingInfo dTONodeSolverTrackingInfo);
    }
}
