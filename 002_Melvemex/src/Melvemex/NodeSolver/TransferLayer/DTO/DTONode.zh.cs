/*
 * Carries a solver node to placement code: its definition, its locations, an element id to
 * replace, and a GUID string identifier.
 */
using System;
using System.Windows.Media.Media3D;
using System.Collections.Generic;

namespace Melvemex.NodeSolver.TransferLayer.DTO
{
    public class DTONode
    {
        string _guid;
        public int ElementIdToBeReplaced{
            get;
            set;
        }
        public DTONodeDefinition NodeDefinition{
            get;
            set;
        }
        public string NodeGuid {
            get => _guid;
            set
            {
                // Values that Guid.TryParse rejects, null included, throw and keep the old value.
                // Together with the constructor, this means NodeGuid always holds a parseable
                // GUID.
                if (!System.Guid.TryParse(value, out Guid _)) throw new ArgumentOutOfRangeException("NodeGuid");
                else _guid = value;
            }
        }
        public List<DTONodeLocation> NodeLocation {
            get;
            set;
        }

		public DTONode() {
            _guid = System.Guid.NewGuid().ToString();
            NodeDefinition = new DTONodeDefinition();
            NodeLocation = new List<DTONodeLocation>();
        }
    }
}
