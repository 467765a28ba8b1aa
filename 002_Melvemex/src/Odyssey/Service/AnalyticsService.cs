using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Melvemex.Statistics.Exceptions;
using Melvemex.Statistics.Interfaces;

namespace Odyssey.Service
{
    /// <summary>
    /// Sends one GET request per reported event, with the account, client and event values carried
    /// in the query string.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {

        private readonly IAccountDetails _accountDetails;
        private readonly IAnalyticsRequestFilter _filter;
        private readonly HttpClient _httpClient;

        /// <param name="accountDetails">
        ///     Account details for the analytics like account name, client id.
        /// </param>
        /// <param name="filter">
        ///     Contains Validation rules of placeholders for sending events.
        /// </param>
        /// <param name="handler">Handler wrapper for httpclient</param>
        /// <param name="baseAddress">The analytics server the event addresses are relative to.</param>
        /// <exception cref="ArgumentNullException">accountDetails</exception>
        /// <exception cref="ArgumentNullException">Account</exception>
        /// <exception cref="ArgumentException">ClientId</exception>
        /// <exception cref="ArgumentNullException">analyticsFilter</exception>
        public AnalyticsService(IAccountDetails accountDetails, IAnalyticsRequestFilter filter, DelegatingHandler handler, Uri baseAddress = null)
        {
            // The constructor checks its arguments in order: account details, account name, client
            // id, then filter. A null handler is allowed.
            if (accountDetails == null)
            {
                throw new ArgumentNullException("accountDetails");
            }

            if (string.IsNullOrWhiteSpace(accountDetails.Account))
            {
                throw new ArgumentNullException("Account");
            }

            // An empty Guid is rejected because the client id is always written into the request
            // address.
            if (accountDetails.ClientId == Guid.Empty)
            {
                throw new ArgumentException("ClientId");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("analyticsFilter");
            }

            _accountDetails = accountDetails;
            _filter = filter;
            // This handler is always created. It is used as the base of the pipeline unless a
            // supplied chain already ends in a non-delegating handler.
            HttpClientHandler baseHandler = new HttpClientHandler();
            if (handler != null)
            {
                DelegatingHandler innermost = handler;
                // Walks down the supplied chain to its last DelegatingHandler. The loop stops at
                // the first inner handler that is not a DelegatingHandler.
                while (innermost.InnerHandler != null && innermost.InnerHandler is DelegatingHandler)
                {
                    innermost = (DelegatingHandler) innermost.InnerHandler;
                }

                // The base handler is attached only when the chain has no terminal handler yet. A
                // chain that already ends in a concrete handler is used as given.
                if (innermost.InnerHandler == null)
                {
                    innermost.InnerHandler = baseHandler;
                }
                
                // The client is built on the outermost supplied handler, so every handler in the
                // chain sees each request.
                _httpClient = new HttpClient(handler);
            }
            else
            {
                _httpClient = new HttpClient(baseHandler);
            }
            _httpClient.BaseAddress = baseAddress;
        }

        /// <param name="parameters">
        ///     Parameters for the analytics action e.g. click, mouse over.
        /// </param>
        /// <returns>Task</returns>
        /// <exception cref="ArgumentNullException">parameters</exception>
        /// <exception cref="AnalyticsConnectionException"></exception>
        public async Task TryReportAsync(IEnumerable<AnalyticsParameter> parameters)
        {
            // The sequence is enumerated several times: once per required type, by the filter, and
            // again while building the address. It must therefore give the same items on each
            // pass.
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Required fields are checked before the filter rules run. A missing category, action
            // or value is reported as an AnalyticsValidationException before any filter error.
            ValidateRequiredParameters(parameters);

            _filter.Validate(parameters);

            // The address is built before the try block. An exception raised while building it,
            // such as a parameter of type Unknown, reaches the caller unwrapped.
            Uri uri = this.CreateAnalyticsUri(this._accountDetails, parameters);

            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);
                // The response is discarded and its status code is not checked. Only exceptions
                // thrown while sending are turned into AnalyticsConnectionException.
                _ = await this._httpClient.SendAsync(request);
            }
            catch (Exception e)
            {
                throw new AnalyticsConnectionException("Unble to send analytics.", e);
            }
        }

        private string Seed
        {
            // A new Guid is appended on every read, so no two request addresses are identical.
            get => "043929034jj003jk4jk0j3k4j0k" + Guid.NewGuid().ToString();
        }

        private string UaKeyName
        {
            get => "ua";
        }

        private static string ToUniversalIdentifier(string a)
        {
            // Upper-cases with the invariant culture, so the result does not depend on the current
            // UI culture. For example, "click" becomes "CLICK".
            return a.ToUpperInvariant();
        }

        private string GenerateClientIpString(Guid a)
        {
            return "&cid=" + a.ToString("D");
        }

        private Uri CreateAnalyticsUri(IAccountDetails accountDetails, IEnumerable<AnalyticsParameter> actionParameters)
        {
            // Segments are appended in a fixed order: measurement id, client id, the "ua" key, one
            // segment per event parameter in enumeration order, and the seed last.
            var sb = new StringBuilder("/v1/FGT?act=");
            sb.Append("&").Append(this.GenerateMeasurementIdString(accountDetails.Account));
            sb.Append("&").Append(this.GenerateClientIpString(accountDetails.ClientId));
            sb.Append("&").Append(this.UaKeyName);
            // Parameters are written exactly as enumerated. Duplicates of the same type each
            // produce their own segment.
            foreach (var parameter in actionParameters)
            {
                sb.Append("&").Append(GenerateActionParameterString(parameter));
            }

            sb.Append("&").Append(this.Seed);
            var uri = new Uri(sb.ToString(), UriKind.Relative);
            return uri;
        }

        /// <summary>
        /// Maps a parameter to its query key and appends the upper-cased value. For example,
        /// EventAction with value "click" gives "&amp;ea=CLICK".
        /// </summary>
        private static string GenerateActionParameterString(AnalyticsParameter a)
        {
            string type;
            switch (a.Type)
            {
                // Unknown is rejected explicitly. Values outside the enum fall through to the
                // default case and raise ArgumentOutOfRangeException instead.
                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.Unknown:
                    throw new ArgumentException("A valid analytics parameter type must be specified.");

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventCategory:
                    type = "&ec";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventAction:
                    type = "&ea";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventLable:
                    type = "&el";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventValue:
                    type = "&ev";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationName:
                    type = "&an";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.ApplicationVersion:
                    type = "&av";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.Country:
                    type = "&a-pa";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.Language:
                    type = "&a-lg";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.Ip:
                    type = "&uip";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension1:
                    type = "&cd1";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension2:
                    type = "&cd2";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension3:
                    type = "&cd3";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension4:
                    type = "&cd4";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension5:
                    type = "&cd5";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension6:
                    type = "&cd6";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension7:
                    type = "&cd7";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension8:
                    type = "&cd8";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension9:
                    type = "&cd9";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension10:
                    type = "&cd10";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension11:
                    type = "&cd11";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension12:
                    type = "&cd12";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension13:
                    type = "&cd13";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension14:
                    type = "&cd14";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension15:
                    type = "&cd15";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension16:
                    type = "&cd16";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension17:
                    type = "&cd17";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension18:
                    type = "&cd18";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension19:
                    type = "&cd19";
                    break;

                case Melvemex.Statistics.Enumerations.AnalyticsParameterType.CustomDimension20:
                    type = "&cd20";
                    break;

                default:
                    throw new ArgumentOutOfRangeException("Unknown analytics parameter type: ", a.Type, null);
            }

            // Only the upper-casing is applied to the value, so the value text is otherwise kept
            // as given.
            return type + "=" + ToUniversalIdentifier(a.Value);
        }

        private string GenerateMeasurementIdString(string a)
        {
            return "&tid=" + a;
        }

        private void ValidateRequiredParameters(IEnumerable<AnalyticsParameter> parameters)
        {
            // Category, action and value are the only fields required here. Any other rules come
            // from the injected filter.
            ValidateRequiredParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventCategory, parameters);
            ValidateRequiredParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventAction, parameters);
            ValidateRequiredParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType.EventValue, parameters);
        }

        private void ValidateRequiredParameter(Melvemex.Statistics.Enumerations.AnalyticsParameterType type, IEnumerable<AnalyticsParameter> parameters)
        {
            // Only the first parameter of the requested type is checked. Later parameters of the
            // same type are not validated here.
            var parameter = parameters.FirstOrDefault(p => p.Type == type);
            if (parameter == null)
            {
                throw new AnalyticsValidationException(string.Format("Request must contain a parameter of type {0}.", type), null);
            }

            // Whitespace-only values count as missing, the same as null or empty values.
            if (string.IsNullOrWhiteSpace(parameter.Value))
            {
                throw new AnalyticsValidationException(string.Format("Required parameter {0} has no value.", type), null);
            }
        }


    }
}
