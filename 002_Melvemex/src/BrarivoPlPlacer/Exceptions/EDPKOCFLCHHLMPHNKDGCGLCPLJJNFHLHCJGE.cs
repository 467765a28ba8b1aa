/*
 * Defines five exception types, each deriving directly from System.Exception and adding no fields
 * of its own. Every constructor passes its message, inner exception or serialization data to the
 * base class and then calls AssemblyGuard.Instance.Verify() as its last step. Creating any of
 * these exceptions therefore runs that call, and if Verify throws, the new exception object never
 * reaches the code that asked for it.
 */
namespace BrarivoPlPlacer.Exceptions
{
    /// <summary>
    /// Both constructors accept a bare message. A one-argument call binds to the message-only
    /// constructor, because C# prefers the overload that needs no default argument filled in. The
    /// two-parameter form is chosen only when a second argument, even null, is passed. The other
    /// types with this pair of constructors follow the same rule.
    /// </summary>
    public class LicenseValidationException : System.Exception
    {
        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseValidationException(string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            AssemblyGuard.Instance.Verify();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseValidationException(string message)
            : base(message)
        {
            AssemblyGuard.Instance.Verify();
        }
    }

    public class ServiceConnectionException : System.Exception
    {
        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServiceConnectionException(string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            AssemblyGuard.Instance.Verify();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServiceConnectionException(string message)
            : base(message)
        {
            AssemblyGuard.Instance.Verify();
        }
    }

    public class ConfigurationException : System.Exception
    {
        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConfigurationException(string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            AssemblyGuard.Instance.Verify();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConfigurationException(string message)
            : base(message)
        {
            AssemblyGuard.Instance.Verify();
        }
    }

    /// <summary>
    /// Unlike the types above, this one also has a protected serialization constructor. It rebuilds
    /// the base state from SerializationInfo and then calls Verify, so a deserialized instance goes
    /// through the same call as a newly constructed one.
    /// </summary>
    public class ApiRequestException : System.Exception
    {
        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApiRequestException(string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            AssemblyGuard.Instance.Verify();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApiRequestException(string message)
            : base(message)
        {
            AssemblyGuard.Instance.Verify();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected ApiRequestException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            AssemblyGuard.Instance.Verify();
        }
    }

    public class PlacementException : System.Exception
    {
        // Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlacementException(string message)
            : this(message, (System.Exception)null)
        {
            // The chained constructor has already run its own Verify call, so building a
            // PlacementException from a message alone calls Verify twice: first there, then here.
            AssemblyGuard.Instance.Verify();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlacementException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            AssemblyGuard.Instance.Verify();
        }
    }
}
