using System;
using DaGeneral.Exceptions;
using HmWpfExtensions;
namespace DaGeneral
{
    /// <summary>
    /// Rewrites only HmUnsavedModificationsException, using a message built from the number of
    /// unsaved changes; every other exception is returned unchanged.
    /// </summary>
    public sealed class HmArgumentExceptionWrapper :
        IExceptionHandler
    {
        readonly IMessageHandler
          m_messageHandler;

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmArgumentExceptionWrapper(
          IMessageHandler
            p_exceptionHandler)
        {

            if(p_exceptionHandler == null)
            {
                throw new System.ArgumentNullException(
                    "\"p_exceptionHandler\"");
            }

            m_messageHandler =
              p_exceptionHandler;
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Exception HandleException(
            Exception p_exception,
            Guid p_guid_message_id)
        {

            HmUnsavedModificationsException
              a =
                p_exception as HmUnsavedModificationsException;

            // It is not an instance of "HmUnsavedModificationsException":
            // return the (original) exception.
            if(a == null)
            {

                return p_exception;
            }

            // When the message handler returns null, the exception's own message is kept.
            string

              string_message =
                m_messageHandler.HandleMessage(
                  a.UnsavedModifications)
                ??
                a.Message;

            // Return an instance of the type of the original exception,
            // using message "string_message":
            try
            {

                // Needs a (string, Exception) constructor on the runtime type; the original
                // exception becomes the inner exception so its details are preserved.
                return
                  (Exception)Activator.CreateInstance(
                    p_exception.GetType(),
                    new object[] { string_message, p_exception });
            }
            // When the attempt to create an instance of the type of
            // the original exception fails,
            // return an instance of the "Exception" type:
            catch(Exception)
            {

                // This fallback loses the specific type but keeps both message and inner
                // exception.
                return
                  new System.Exception(
                      string_message,
                      p_exception);
            }
        }
    }
}
