using System.Net;

namespace HJNCPDFNCNIOPMOECOBMIJPLAOPGLMONLBDN
{
    /// <summary>
    /// Thrown when the service answers 409 Conflict (ConflictResponseHandler); an HTTP status
    /// exception of its own type so the error policy can handle it apart.
    /// </summary>
    public class ENEPAIMFKMBAOHBEPPBOHINMDOHHGMNLBAOC : ClientApi.Exceptions.HttpStatusException
    {
        public ENEPAIMFKMBAOHBEPPBOHINMDOHHGMNLBAOC(string message, HttpStatusCode statusCode)
            : base(message, statusCode)
        {
        }
    }
}
