/*
 * Replaces an incoming exception with a new one of a configured type. Its message comes from the
 * IMessageHandler combined with the message id, and the original exception is kept as its inner
 * exception.
 */
using System;
using HmWpfExtensions;
namespace DaGeneral
{
    public sealed class HmInvalidOperationExceptionWrapper :
        IExceptionHandler
    {
        readonly IMessageHandler
          m_messageHandler;

        /// <summary>
        /// Must be an Exception type with a public constructor taking (string, Exception);
        /// CreateException depends on both.
        /// </summary>
        readonly Type m_exceptionType;

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmInvalidOperationExceptionWrapper(
          IMessageHandler
            p_exceptionHandler,
          Type p_exceptionType)
        {

            if(p_exceptionHandler == null)
            {
                throw new System.ArgumentNullException(
                    "\"p_exceptionHandler\"");
            }

            if(p_exceptionType == null)
            {
                throw new System.ArgumentNullException(
                    "\"p_exceptionType\"");
            }

            m_messageHandler =
              p_exceptionHandler;

            m_exceptionType =
              p_exceptionType;
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Exception HandleException(
            Exception p_exception,
            Guid p_guid_message_id)
        {

            return
              CreateException(
                p_exception,
                MessageExtensions.GetMessage(
                  m_messageHandler.HandleMessage(),
                  p_guid_message_id));
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Exception CreateException(
            Exception p_ex,
            string p_str_message)
        {

            // Nothing is caught here. A type without a matching constructor makes Activator throw,
            // and a type not derived from Exception fails the cast, so either error leaves
            // HandleException instead of a wrapped exception.
            return
              (Exception)Activator.CreateInstance(
                m_exceptionType,
                new Object[] { p_str_message, p_ex });
        }
    }
}
