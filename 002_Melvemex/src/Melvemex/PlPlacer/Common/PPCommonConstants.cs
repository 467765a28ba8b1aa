namespace Melvemex.PlPlacer.Common
{
    /// <summary>The request keys the web-service clients share, and the keys of the request data an HTTP failure carries.</summary>
    public static class PPCommonConstants
    {
        public const string SvgIn = "diameterIn";

        public const string SvgOut = "diameterOut";

        public const string HttpClientBaseAddress = nameof(HttpClientBaseAddress);

        public const string DataRequestUri = nameof(DataRequestUri);

        public const string DataHttpClientTimeout = nameof(DataHttpClientTimeout);
    }

    /// <summary>The keys of the exchange's transfer objects.</summary>
    public static class ALBLExchangeConstants
    {
        public const string DTOType = "type";
    }
}

namespace Melvemex.PlPlacer.Common
{
    /// <summary>The article providers, as the JSON handler loads them from the web service.</summary>
    public static class ArticleProviderRepo
    {
        public static async System.Threading.Tasks.Task<System.Collections.Generic.IList<TransferLayer.DTOArticleProvider>> GetArticleProvidersAsync()
        {
            using (var handler = new JSONHandler.PPJSONHandler())
            {
                return await handler.GetArticleProvidersAsync();
            }
        }
    }
}

namespace Melvemex.PlPlacer.Common
{
    /// <summary>The form fields of a content request: the content's name, its product line, type and up to four filter values.</summary>
    public static class ContentRequest
    {
        public static System.Collections.Generic.IDictionary<string, string> Fields(string contentName, int productLineId, string type, string value1, string value2, string value3, string value4) =>
            new System.Collections.Generic.Dictionary<string, string>
            {
                { nameof(contentName), contentName },
                { nameof(productLineId), productLineId.ToString() },
                { nameof(type), type },
                { nameof(value1), value1 },
                { nameof(value2), value2 },
                { nameof(value3), value3 },
                { nameof(value4), value4 }
            };
    }
}
