using System.Collections.Generic;
using Autodesk.Revit.DB;
using PlPlacer.Worksharing;

namespace WorksharingCheckout
{
    /// <summary>
    /// Checkout helper implemented by PlPlacer.Worksharing.WorksharingManager: a bulk checkout of element ids with
    /// its messages, and the per-element "owned by another user" check that gives the owner's name.
    /// (NodeSolverPlacement.ElementCheckoutValidator calls these two under their scrambled names.)
    /// </summary>
    public interface IElementCheckoutHelper
    {
        bool CheckoutElements(Document a, ICollection<ElementId> b, CheckoutMessages c);

        bool IsOwnedByOtherUser(Document a, ElementId b, out string c);
    }
}
