/*
 * Holds the outcome of a user info request in one of three shapes: a body parsed into JSON and
 * claims, an HTTP failure with a status code and reason, or a failure carrying an exception. Each
 * constructor sets the read-only fields once, and only ErrorType can change afterwards through its
 * public setter.
 */
using System;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Security.Claims;
using System.Runtime.CompilerServices;

namespace IdentityModel.Client
{

    public class UserInfoResponse
    {
        /// <summary>
        /// Body exactly as passed to the string constructor; null when either error constructor was
        /// used.
        /// </summary>
        private readonly string raw;

        private readonly JObject json;

        /// <summary>
        /// Null whenever parsing or claim conversion failed, or an error constructor was used.
        /// </summary>
        private readonly IEnumerable<Claim> claims;

        private readonly bool isError;

        private readonly string error;

        /// <summary>
        /// The string constructor sets OK even when parsing fails, so a parse failure reads as
        /// IsError true with status OK; the exception constructor leaves the enum default, 0.
        /// </summary>
        private readonly HttpStatusCode httpStatusCode;

        private readonly Exception exception;

        /// <summary>
        /// Left at its default after a successful parse; not readonly because the public setter may
        /// reassign it.
        /// </summary>
        private ResponseErrorType errorType;

        public string Raw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return raw;
            }
        }

        public JObject Json
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return json;
            }
        }

        public IEnumerable<Claim> Claims
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return claims;
            }
        }

        public bool IsError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isError;
            }
        }

        public string Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return error;
            }
        }

        public HttpStatusCode HttpStatusCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return httpStatusCode;
            }
        }

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return exception;
            }
        }

        public ResponseErrorType ErrorType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return errorType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                errorType = value;
            }
        }
        /// <summary>
        /// Parses raw as a JSON object, then converts it to claims with an empty string array as
        /// the second argument; any exception from either step is caught and turns the response
        /// into an Exception-type error, while Raw stays available.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserInfoResponse(string raw) {
            this.raw = raw;
            httpStatusCode = HttpStatusCode.OK;
            isError = false;
            try
            {
                json = JObject.Parse(raw);
                claims = JObjectExtensions.ToClaims(Json, new string[0]);
            }
            catch (Exception ex)
            {
                isError = true;
                error = ex.Message;
                exception = ex;
                ErrorType = ResponseErrorType.Exception;
            }
        }
        /// <summary>
        /// Raw, Json, Claims and Exception all stay null on this path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserInfoResponse(HttpStatusCode statusCode, string httpErrorReason) {
            isError = true;
            httpStatusCode = statusCode;
            ErrorType = ResponseErrorType.Http;
            error = httpErrorReason;
        }
        /// <summary>
        /// Used when no body exists; the exception's message becomes Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserInfoResponse(Exception exception) {
            isError = true;
            error = exception.Message;
            this.exception = exception;
            ErrorType = ResponseErrorType.Exception;
        }
    }
}
