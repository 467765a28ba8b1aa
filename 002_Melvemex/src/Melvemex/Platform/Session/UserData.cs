namespace Melvemex.Platform.Session
{
    /// <summary>The signed-in user's data the product-line commands read: language, proxy user and tenant.</summary>
    public class UserData
    {
        public string Language { get; set; }

        public string ProxyUserName { get; set; }

        public string TenantId { get; set; }

        public string GetTenantId() => TenantId;
    }
}
