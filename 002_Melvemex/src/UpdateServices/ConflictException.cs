using System.Net;

namespace UpdateClientExceptions
{
    /// <summary>
    /// Thrown when the service answers 409 Conflict (ConflictResponseHandler); an HTTP status
    /// exception of its own type so the error policy can handle it apart.
    /// </summary>
    public class ConflictException : ClientApi.Exceptions.HttpStatusException
    {
        public ConflictException(string message, HttpStatusCode statusCode)
            : base(message, statusCode)
        {
        }
    }
}
