using Credentials;
using Xunit;

namespace Melvemex.Tests
{
    public class CredentialsTests
    {
        [Fact]
        public void ProtectedString_RoundTrips_AndUnreadableTextGivesNull()
        {
            var secret = "pa55word".ToSecureString();

            string stored = secret.ToProtectedString();

            Assert.NotEqual("pa55word", stored);
            Assert.True(stored.FromProtectedString().IsEqualTo(secret));
            Assert.Equal("pa55word", stored.FromProtectedString().ToInsecureString());
            Assert.Null("not base64!".FromProtectedString());
            Assert.False("other".ToSecureString().IsEqualTo(secret));
            Assert.Null(new System.Security.SecureString().ToInsecureString());
        }
    }
}
