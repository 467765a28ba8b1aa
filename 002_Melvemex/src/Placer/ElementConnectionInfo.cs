/*
 * Holds a Revit element id, a list pairing DTO connections with Revit connectors, and a flag the
 * caller sets once the element is handled.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace Placer {
    public class ElementConnectionInfo {
        /// <summary>
        /// Starts empty and allows repeated pairs.
        /// </summary>
        public List<KeyValuePair<DTOConnection, Connector>> ConnectorMappings;
        private readonly ElementId elementId;
        private bool handled;

        public ElementConnectionInfo(ElementId id) {
            ConnectorMappings = new List<KeyValuePair<DTOConnection, Connector>>();
            elementId = id;
            // Each new instance starts unhandled.
            SetHandled(false);
        }

        public ElementId Id {
            get { return elementId; }
        }

        public bool IsHandled() {
            return handled;
        }

        public void SetHandled(bool value) {
            handled = value;
        }
    } // end ElementConnectionInfo
}
