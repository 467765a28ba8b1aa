using System;

namespace DaGeneral.Exceptions
{
    /// <summary>
    /// Exception that is thrown by the exception handling functionality.
    /// </summary>
    public class HmExceptionHandlerException :
        System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HmExceptionHandlerException"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmExceptionHandlerException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmExceptionHandlerException"/> class.
        /// </summary>
        /// <param name="p_str_message">
        /// The text of the message.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmExceptionHandlerException(string p_str_message) :
          base(p_str_message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmExceptionHandlerException"/> class.
        /// </summary>
        /// <param name="p_serializationinfo">
        /// The serialization information.
        /// </param>
        /// <param name="p_streamingcontext">
        /// The streaming context.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected HmExceptionHandlerException(
          System.Runtime.Serialization.SerializationInfo p_serializationinfo,
          System.Runtime.Serialization.StreamingContext p_streamingcontext) :
          base(p_serializationinfo, p_streamingcontext)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HmExceptionHandlerException"/> class.
        /// </summary>
        /// <param name="p_str_message">
        /// The text of the message.
        /// </param>
        /// <param name="p_exception_inner">The inner exception.</param>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmExceptionHandlerException(
          string p_str_message,
          Exception p_exception_inner) :
          base(p_str_message, p_exception_inner)
        {
        }
    }
}
