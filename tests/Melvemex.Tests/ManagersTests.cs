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
    }
}
