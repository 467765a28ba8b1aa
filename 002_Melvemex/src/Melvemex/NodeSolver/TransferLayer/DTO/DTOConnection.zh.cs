/*
 * Holds one node connection: target reference, direction vector and identifier. ConnectedToGuid
 * and Id are aliases over ConnectedTo and Guid.
 */
using System;
using System.Windows.Media.Media3D;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    public class DTOConnection
    {
        public DTOConnection() {
            
        }

        public string ConnectedTo { get; set; }
	    public string ConnectedToGuid => ConnectedTo;
        public Vector3D Direction { get; set; }
        public string Guid { get; private set; }
        public string Id { get => Guid; set => Guid = value; }
    }
}
