using System.IO;
using System.Net;

namespace WebApiClients
{
    /// <summary>
    /// The answer of a web API call (WebApiServiceClient, IContentService): either the response text with
    /// its HTTP status, or a downloaded file's content stream with its file name.
    /// </summary>
    public class WebApiResponse
    {
        private readonly Stream contentStream;
        private readonly string fileName;

        public WebApiResponse()
        {
        }

        /// <summary>A downloaded file: the open content stream and the file name the service sent.</summary>
        public WebApiResponse(Stream contentStream, string fileName)
        {
            this.contentStream = contentStream;
            this.fileName = fileName;
        }

        /// <summary>The response text (empty when the service had nothing to report).</summary>
        public string ResponseText { get; set; }

        /// <summary>The HTTP status of the response.</summary>
        public HttpStatusCode StatusCode { get; set; }
    }
}
