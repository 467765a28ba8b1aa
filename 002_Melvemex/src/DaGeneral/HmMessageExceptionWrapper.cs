/*
 * Replaces any incoming exception with a new exception of a configured type whose only content is
 * a message built from the IMessageHandler and the message id.
 */
using System;
using HmWpfExtensions;
namespace DaGeneral
{
    public sealed class HmMessageExceptionWrapper :
        IExceptionHandler
    {
        readonly Type m_exceptionType;

        readonly IMessageHandler m_messageHandler;

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmMessageExceptionWrapper(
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

        /// <summary>
        /// p_oex is not passed on, so the result has no inner exception and does not carry the
        /// original exception's details.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Exception HandleException(
            Exception p_oex,
            Guid p_g_message_id)
            => CreateException(
               MessageExtensions.GetMessage(
                 m_messageHandler.HandleMessage(),
                 p_g_message_id));

        /// <summary>
        /// m_exceptionType needs a public constructor that takes a single string, or Activator
        /// throws; the cast throws if the type does not derive from Exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Exception CreateException(
            string p_str_message)
                => (Exception)Activator.CreateInstance(
                    m_exceptionType,
                    new object[] { p_str_message });
    }
}
