using System;

// Exception types named only by the exception policy (ExceptionPolicyConfigurator), each routed to its own entry there.
namespace WebServiceExceptions
{
    /// <summary>A web-service failure (own entry of the exception policy).</summary>
    public class WebServiceException : Exception
    {
    }

    /// <summary>A web-service failure handled like the licence failures (own entry of the exception policy).</summary>
    public class LicenseWebServiceException : Exception
    {
    }

    /// <summary>A web-service failure handled like the licence failures (own entry of the exception policy).</summary>
    public class OtherLicenseWebServiceException : Exception
    {
    }
}

namespace SignInExceptions
{
    /// <summary>A sign-in failure (own entry of the exception policy).</summary>
    public class SignInException : Exception
    {
    }
}

namespace UpdateClientExceptions
{
    /// <summary>An update-client failure (own entry of the exception policy).</summary>
    public class UpdateClientException : Exception
    {
    }

    /// <summary>An update-client failure (own entry of the exception policy).</summary>
    public class OtherUpdateClientException : Exception
    {
    }
}
