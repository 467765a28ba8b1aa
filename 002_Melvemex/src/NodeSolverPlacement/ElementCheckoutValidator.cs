namespace NodeSolverPlacement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;
    using Melvemex.Autorouting.TL;

    /// <summary>
    /// Checks that the given elements can be edited before placement in a workshared model.
    /// </summary>
    public class ElementCheckoutValidator : NodeSolverServices.IElementEditabilityChecker
    {
        private readonly WorksharingCheckout.IElementCheckoutHelper m_FilterHelper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementCheckoutValidator(WorksharingCheckout.IElementCheckoutHelper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            m_FilterHelper = filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryCheckoutElements(Document document, List<int> elementIds, out List<string> errors)
        {
            errors = new List<string>();

            if (!document.IsWorkshared)
            {
                return true;
            }

            List<ElementId> checkedOutElementIds = new List<ElementId>();
            foreach (int item in elementIds)
            {
                checkedOutElementIds.Add(new ElementId(item));
            }

            PlPlacer.Worksharing.CheckoutMessages optimizationInfo = new PlPlacer.Worksharing.CheckoutMessages();
            // The option is turned on before the bulk check; its effect lies inside the filter
            // helper.
            optimizationInfo.ShowOwnerInMessage = true;

            if (m_FilterHelper.CheckoutElements(document, checkedOutElementIds, optimizationInfo))
            {
                return true;
            }

            // Messages are gathered only after the bulk check fails, so the cost of checking each
            // element is paid only then.
            foreach (ElementId elementId in checkedOutElementIds)
            {
                string error;
                m_FilterHelper.IsOwnedByOtherUser(document, elementId, out error);
                if (!string.IsNullOrWhiteSpace(error) && !errors.Contains(error))
                {
                    errors.Add(error);
                }
            }
            return false;
        }
    }
}
