using System.Collections.Generic;
using Autodesk.Revit.DB;
using Managers;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Checking shared elements out for editing.</summary>
    public class ManagersTests
    {
        [Fact]
        public void ElementOwnedByAnotherUserIsTakenOnlyWhenTheQuestionSaysYes()
        {
            var unasked = new CheckoutResult();
            Assert.False(unasked.ConfirmOwnedByOtherUser("Workset A"));
            Assert.True(unasked.IsOwnedByOtherUser);
            Assert.Equal("Workset A", unasked.Workset);

            string asked = null;
            var result = new CheckoutResult(w => { asked = w; return true; });
            Assert.True(result.ConfirmOwnedByOtherUser("Workset B"));
            Assert.Equal("Workset B", asked);
        }

        [Fact]
        public void AnElementUpdatedInCentralStopsTheCheckoutUnlessTheCopyHasAllChangesFromCentral()
        {
            var document = new Document { IsWorkshared = true, AllChangesFromCentral = false };
            var ids = new List<ElementId> { new ElementId(7) };
            document.ModelUpdates[7] = ModelUpdatesStatus.UpdatedInCentral;

            var stale = new CheckoutResult();
            Assert.False(WorksharingManager.CheckoutElementsForEdit(document, ids, stale));
            Assert.True(stale.IsOutOfDate);

            document.AllChangesFromCentral = true;
            var current = new CheckoutResult();
            Assert.True(WorksharingManager.CheckoutElementsForEdit(document, ids, current));
            Assert.False(current.IsOutOfDate);
        }
    }
}
