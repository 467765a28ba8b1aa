/*
 * Checks and checks out Revit elements in a workshared document, stopping early when another user
 * owns an element or the local copy is behind the central model. Both public checkout methods
 * follow the same order: ownership per element, then the document-wide HasAllChangesFromCentral
 * test, then per-element central status only when that test fails, then the checkout itself. Texts
 * come from a CheckoutMessages instance and reach the user through the Notify event, whose handler
 * answers Yes/No questions through NotifyEventArgs.Result. Non-workshared documents skip every
 * check and succeed at once.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.Revit.Worksharing;
using WorksharingCheckout;
using System.Runtime.CompilerServices;

namespace PlPlacer.Worksharing
{
    public class WorksharingManager : IElementCheckoutHelper
    {
        /// <summary>
        /// Raised for every message and question; with no subscriber, messages are dropped and
        /// questions count as No.
        /// </summary>
        public event EventHandler<NotifyEventArgs> Notify;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOwnedByOtherUser(
          Document a,
          ElementId b,
          out string c)
        {
            // A non-workshared document has no owners, so the owner string is empty and the result
            // is false.
            if (!a.IsWorkshared)
            {
                c = string.Empty;
                return false;
            }
            return WorksharingUtils.GetCheckoutStatus(a, b, out c) == CheckoutStatus.OwnedByOtherUser;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsChangedInCentral(Document a, ElementId b)
        {
            ModelUpdatesStatus modelUpdatesStatus = WorksharingUtils.GetModelUpdatesStatus(a, b);
            // An element deleted in central counts as changed, the same as one updated there.
            return modelUpdatesStatus == ModelUpdatesStatus.UpdatedInCentral || modelUpdatesStatus == ModelUpdatesStatus.DeletedInCentral;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEditable(Document document, ElementId id)
        {
            WorksetTable worksetTable = document.GetWorksetTable();
            // Reads editability from the workset that holds the element, not from the element's
            // own checkout status.
            return worksetTable.GetWorkset(document.GetElement(id).WorksetId).IsEditable;
        }

        /// <summary>
        /// Returns true only after a successful checkout of all ids, or at once for a
        /// non-workshared document; any blocking condition shows at most one OK message and returns
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckoutElements(
          Document a,
          ICollection<ElementId> b,
          CheckoutMessages c)
        {
            if (!a.IsWorkshared)
                return true;
            string c1;
            // Stops at the first element owned by someone else, so at most one owner is reported.
            foreach (var element in b)
            {
                if (IsOwnedByOtherUser(a, element, out c1))
                {
                    NotifyOwnedByOtherUser(c, c1);
                    return false;
                }
            }
            bool hasChanged = false;
            if (!TryHasAllChangesFromCentral(a, ref hasChanged))
                return false;
            // Per-element central status is read only when the document as a whole is not up to
            // date.
            if (!hasChanged)
            {
                foreach (var element in b)
                {
                    if (IsChangedInCentral(a, element))
                    {
                        NotifyNotUpdated(c);
                        return false;
                    }
                }
            }
            // Reached only when no element is owned elsewhere or outdated.
            return TryCheckoutElements(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckoutElementsWithQuestion(
          Document a,
          ICollection<ElementId> b,
          CheckoutMessages c,
          ref bool d)
        {
            // d reports whether a message or a No answer stopped the checkout; it is reset so a
            // stale value from the caller cannot skip the update check.
            d = false;
            if (!a.IsWorkshared)
                return true;
            // Only the first owned element triggers a question; after a Yes answer the remaining
            // elements are not checked for owners.
            foreach (var element in b)
            {
                string c2;
                if (IsOwnedByOtherUser(a, element, out c2))
                {
                    bool btton = AskOwnedByOtherUser(c, c2);
                    d = !btton;
                    // A Yes answer ends the loop and goes on to the update check and checkout;
                    // No returns at once.
                    if (btton) break;
                    else return false;
                }
            }
            if (!d)
            {
                bool hasChanged = false;
                if (!TryHasAllChangesFromCentral(a, ref hasChanged))
                    return false;
                if (!hasChanged)
                {
                    foreach (var element in b)
                    {
                        if (IsChangedInCentral(a, element))
                        {
                            NotifyNotUpdated(c);
                            d = true;
                            break;
                        }
                    }
                }
            }
            // Checkout happens only when no message was shown and no question was answered No.
            return !d && TryCheckoutElements(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryHasAllChangesFromCentral(Document a, ref bool b)
        {
            try
            {
                // Either sets b and returns true or throws, so a failed query reaches both
                // checkout methods as WorksharingException rather than as false.
                b = a.HasAllChangesFromCentral();
                return true;
            }
            catch (Exception ex)
            {
                throw new WorksharingException(
                  HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1465057281) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(28634) + ex.Message,
                  ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryCheckoutElements(
          Document a,
          ICollection<ElementId> b)
        {
            try
            {
                // Success means every requested id came back checked out; asking for 3 and getting
                // 2 returns false, and any Revit exception also yields false.
                return WorksharingUtils.CheckoutElements(a, b).Count == b.Count;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyNotUpdated(CheckoutMessages a)
        {
            // With no text or no subscriber nothing is shown, yet the caller still returns false.
            if (string.IsNullOrEmpty(a.NotUpdatedMessage))
                return;
            EventHandler<NotifyEventArgs> eventHandler = this.Notify;
            if (eventHandler == null)
                return;
            eventHandler(this, new NotifyEventArgs(a.NotUpdatedMessage, MessageBoxButtonEnum.OK));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AskOwnedByOtherUser(
          CheckoutMessages a,
          string b)
        {
            // Unlike the plain messages, a missing question is an error rather than a silent skip.
            if (string.IsNullOrEmpty(a.OwnedByOtherUserQuestion))
                throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(363858));
            string message = a.OwnedByOtherUserQuestion;
            // The owner is appended only when the flag is on and the owner string is not empty.
            if (a.ShowOwnerInQuestion && !string.IsNullOrEmpty(b))
                message = message + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1465057284) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(28634) + b;
            NotifyEventArgs e = new NotifyEventArgs(message, MessageBoxButtonEnum.YesNo);
            EventHandler<NotifyEventArgs> eventHandler = this.Notify;
            if (eventHandler != null)
                eventHandler(this, e);
            // Every subscribed handler gets the same args object, and whatever Result holds after
            // the last one runs is the answer; it is false if none set it.
            return e.Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyOwnedByOtherUser(CheckoutMessages a, string b)
        {
            if (string.IsNullOrEmpty(a.OwnedByOtherUserMessage))
                return;
            string message = a.OwnedByOtherUserMessage;
            // Builds the owner suffix the same way as AskOwnedByOtherUser.
            if (a.ShowOwnerInMessage && !string.IsNullOrEmpty(b))
                message = message + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5490) + HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1465057284) + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(28634) + b;
            EventHandler<NotifyEventArgs> eventHandler = this.Notify;
            if (eventHandler == null)
                return;
            eventHandler(this, new NotifyEventArgs(message, MessageBoxButtonEnum.OK));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorksharingManager()
        {
        }
    }
}
