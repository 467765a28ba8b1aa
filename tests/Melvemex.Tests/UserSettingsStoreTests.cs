using System;
using System.IO;
using System.Net;
using Melvemex.PlPlacer.Implementation;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The user's settings file of MyResources: what one store saves, the next store of that user reads.</summary>
    public class UserSettingsStoreTests
    {
        [Fact]
        public void SavedSettingsAreReadBackWithTheProxyPasswordKept()
        {
            string userId = "settings-test-" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melvemex\\PLPlacer", userId);
            string languageCode = Localization.LanguageManager.LanguageCode;
            try
            {
                var store = new MyResources(userId, false) { Localization = "de-AT", ProxyUserName = "proxy-user", ProxyPassword = new NetworkCredential("", "secret").SecurePassword };
                store.SetSubscriptionSettingsString("subscribed");

                var reread = new MyResources(userId, false);
                reread.GetProxyData(out string userName, out var password);
                Assert.Equal("de-AT", reread.Localization);
                Assert.Equal("subscribed", reread.GetSubscriptionSettingsString());
                Assert.Equal("proxy-user", userName);
                Assert.Equal("secret", new NetworkCredential("", password).Password);
            }
            finally
            {
                Localization.LanguageManager.LanguageCode = languageCode;
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
