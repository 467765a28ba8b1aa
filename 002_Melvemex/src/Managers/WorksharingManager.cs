/*
 * Checks whether Revit elements in a workshared model can be edited, and checks them out. Both
 * checkout methods follow the same order. Elements owned by another user stop the process first.
 * Next, the model is asked whether it already has every change from central, and only when it does
 * not is each element tested for updates or deletions in central. CheckoutAll runs last. Problems
 * are reported through the CheckoutResult passed in, and non-workshared documents pass with no
 * checks.
 */
using Melvemex.Shared.General.Exceptions;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System;

namespace Managers
{
    public class WorksharingManager
    {
        /// <summary>
        /// A non-workshared document has no owners, so the out value is set empty and false is
        /// returned.
        /// </summary>
        public static bool IsOwnedByOtherUser(Document document, ElementId elementId, out string workset)
        {
            if (!document.IsWorkshared)
            {
                workset = string.Empty;
                return false;
            }
            return CheckoutStatus.OwnedByOtherUser == WorksharingUtils.GetCheckoutStatus(document, elementId, out workset);
        }

        public static bool IsUpdatedInCentral(Document document, ElementId elementId)
        {
            var modelUpdatesStatus = WorksharingUtils.GetModelUpdatesStatus(document, elementId);
            // Deleted in central also counts, since either way the local copy is stale.
            return modelUpdatesStatus == ModelUpdatesStatus.DeletedInCentral || modelUpdatesStatus == ModelUpdatesStatus.UpdatedInCentral;
        }

        public static bool IsEditable(Document document, ElementId id) => document.GetWorksetTable().GetWorkset(document.GetElement(id).WorksetId).IsEditable;

        public static bool CheckoutElementsForEdit(Document document, ICollection<ElementId> elementIds, CheckoutResult result)
        {
            if (!document.IsWorkshared)
            {
                return true;
            }
            foreach (var elementId in elementIds)
            {
                if (IsOwnedByOtherUser(document, elementId, out var workset))
                {
                    result.SetOwnedByOtherUser(workset);
                    return false;
                }
            }
            // When HasAllChangesFromCentral sets this to true the local model is current, so the
            // per-element staleness loop below is skipped.
            var isAllChangesFromCentral = false;
            if (!HasAllChangesFromCentral(document, result, ref isAllChangesFromCentral))
            {
                return false;
            }
            if (!isAllChangesFromCentral)
            {
                foreach (var elementId2 in elementIds)
                {
                    if (IsUpdatedInCentral(document, elementId2))
                    {
                        result.SetOutOfDate();
                        return false;
                    }
                }
            }
            return CheckoutAll(document, elementIds);
        }

        /// <summary>
        /// An ownership conflict is offered to ConfirmOwnedByOtherUser instead of failing outright.
        /// False with isOutOfDate false means the confirmation was declined or the checkout failed.
        /// False with isOutOfDate true means a conflict was confirmed or an element is stale, and
        /// no checkout was tried.
        /// </summary>
        public static bool TryCheckoutElementsForEdit(Document document, ICollection<ElementId> elementIds, CheckoutResult result, ref bool isOutOfDate)
        {
            isOutOfDate = false;
            if (!document.IsWorkshared)
            {
                return true;
            }
            foreach (var elementId in elementIds)
            {
                if (IsOwnedByOtherUser(document, elementId, out var workset))
                {
                    if (!result.ConfirmOwnedByOtherUser(workset))
                    {
                        return false;
                    }
                    // A confirmed conflict still blocks checkout: the flag skips the central
                    // checks and leads to the final false.
                    isOutOfDate = true;
                    break;
                }
            }
            if (!isOutOfDate)
            {
                var isAllChangesFromCentral = false;
                if (!HasAllChangesFromCentral(document, result, ref isAllChangesFromCentral))
                {
                    return false;
                }
                if (!isAllChangesFromCentral)
                {
                    foreach (var elementId2 in elementIds)
                    {
                        if (IsUpdatedInCentral(document, elementId2))
                        {
                            result.SetOutOfDate();
                            isOutOfDate = true;
                            break;
                        }
                    }
                }
            }
            if (!isOutOfDate)
            {
                return CheckoutAll(document, elementIds);
            }
            return false;
        }

        /// <summary>
        /// Returns true or throws, wrapping any failure in EDaltavoException with the original
        /// message; the ref value receives the API answer.
        /// </summary>
        private static bool HasAllChangesFromCentral(Document document, CheckoutResult result, ref bool isUpdateNeeded)
        {
            isUpdateNeeded = false;
            try
            {
                isUpdateNeeded = document.HasAllChangesFromCentral();
                return true;
            }
            catch (Exception ex)
            {
                throw new EDaltavoException(ex, 1381370817, new object[] { ex.Message });
            }
        }

        private static bool CheckoutAll(Document document, ICollection<ElementId> elementIds)
        {
            try
            {
                var list = WorksharingUtils.CheckoutElements(document, elementIds);
                // Succeeds only when every requested id comes back; for example, 3 ids requested
                // and 2 returned gives false, and any exception also gives false.
                return list.Count == elementIds.Count;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
