using System;
using System.Net;

namespace WebServiceExceptions
{
    /// <summary>
    /// An unsuccessful web-service response: the web API client (WebApiServiceClient) throws it with the
    /// response's status code and reads the code back (a NotFound becomes a null result); the
    /// exception policy (ExceptionPolicyConfigurator) routes it to its own entry.
    /// </summary>
    public class UnsuccessfulResponseException : Exception
    {
        private readonly HttpStatusCode statusCode;

        public UnsuccessfulResponseException(string message, HttpStatusCode statusCode) : base(message)
        {
            this.statusCode = statusCode;
        }

        /// <summary>The status code of the response.</summary>
        public HttpStatusCode GetStatusCode() => statusCode;
    }
}
