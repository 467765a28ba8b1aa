using System;
using System.Globalization;
using System.Net.Http;
using log4net;

namespace ClientApi.HttpLogging
{
    /// <summary>
    /// Logs the outcome of HTTP requests: a received response at debug level (warning when its
    /// status is not a success), a failed request at error level with the exception.
    /// </summary>
    public sealed class HttpLogger
    {
        private static readonly HttpLogger instance = new HttpLogger();

        private readonly ILog _log = LogManager.GetLogger(typeof(HttpLogger));

        private HttpLogger()
        {
        }

        public static HttpLogger Instance()
        {
            return instance;
        }

        public void Log(HttpResponseMessage response)
        {
            if (response == null)
            {
                return;
            }
            HttpRequestMessage request = response.RequestMessage;
            string text = string.Format(CultureInfo.InvariantCulture, "{0} {1} -> {2} {3}",
                request?.Method, request?.RequestUri, (int)response.StatusCode, response.ReasonPhrase);
            if (response.IsSuccessStatusCode)
            {
                _log.Debug(text);
            }
            else
            {
                _log.Warn(text);
            }
        }

        public void Log(Exception exception, HttpRequestMessage request)
        {
            _log.Error(string.Format(CultureInfo.InvariantCulture, "{0} {1} failed", request?.Method, request?.RequestUri), exception);
        }
    }
}
