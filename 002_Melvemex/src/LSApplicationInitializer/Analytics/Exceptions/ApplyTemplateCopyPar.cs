/*
 * Defines the analytics exception types, a field attribute that carries a string, and DataItem,
 * the immutable pair of type and value that RequestValidator inspects. AnalyticsException is
 * abstract, so it is thrown through subclasses such as RequestSendException and
 * RequestValidateException, and catching it catches both. DataItem's constructor rejects bad input
 * up front, which lets later code read Type and Value without checking for null again.
 */
namespace LSApplicationInitializer.Analytics.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    
    public abstract class AnalyticsException : Exception {
        
        /// <summary>
        /// The protected serialization constructors let instances be rebuilt from
        /// SerializationInfo, and they pass the data straight to Exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AnalyticsException(SerializationInfo info, StreamingContext context) 
                : base(info, context) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AnalyticsException(string message, Exception innerException) 
                : base(message, innerException) {
        }
    }
    
    public class RequestSendException : AnalyticsException {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RequestSendException(SerializationInfo info, StreamingContext context) 
                : base(info, context) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestSendException(string message, Exception innerException) 
                : base(message, innerException) {
        }
    }
    
    public class RequestValidateException : AnalyticsException {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RequestValidateException(SerializationInfo info, StreamingContext context) 
                : base(info, context) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestValidateException(string message, Exception innerException) 
                : base(message, innerException) {
        }
    }
}
namespace LSApplicationInitializer.Analytics.Attributes
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Restricted to fields, which in C# includes enum members; the string is fixed at construction
    /// because the setter is private.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        private string value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StringValueAttribute(string value)
        {
            this.Value = value;
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.value = value;
            }
        }
    }
}
namespace LSApplicationInitializer.Analytics
{
    using System;
    using System.Runtime.CompilerServices;
    using Melvemex.Statistics.Enumerations;

    public class DataItem
    {
        /// <summary>
        /// Both fields are readonly and set only in the constructor, so an item cannot change after
        /// it has been checked.
        /// </summary>
        private readonly AnalyticsParameterType type;
        private readonly string value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataItem(AnalyticsParameterType type, string value)
        {
            // Enum.IsDefined rejects values made by casting an arbitrary integer to
            // AnalyticsParameterType, such as one that matches no member.
            if (!Enum.IsDefined(typeof(AnalyticsParameterType), type))
            {
                throw new ArgumentOutOfRangeException(nameof(type), type, "The analytics parameter type is not defined.");
            }

            // Unknown is a defined member, so it passes the previous check and needs its own
            // rejection.
            if (type == AnalyticsParameterType.Unknown)
            {
                throw new ArgumentException("The analytics parameter type is not set.");
            }

            // An empty or whitespace string is accepted here; RequestValidator checks required
            // parameters for blank values later.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            this.value = value;
            this.type = type;
        }

        public AnalyticsParameterType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.type;
            }
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.value;
            }
        }
    }
}
