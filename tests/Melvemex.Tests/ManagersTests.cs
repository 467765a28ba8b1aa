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
