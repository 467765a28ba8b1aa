/*
 * Logs each exception through a caller-supplied text sink and passes the same exception on
 * unchanged, so it can sit in a handler chain without altering what is thrown.
 */
using System;
using System.Globalization;
using HmWpfExtensions;
namespace DaGeneral
{

    public class HmExceptionHandlerWrapper :
        IExceptionHandler
    {
        readonly Action<string> m_saveMessage;

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HmExceptionHandlerWrapper(Action<string> p_method_saveMessage)
        {
            if(p_method_saveMessage == null)
            {
                throw new System.ArgumentNullException(
                    "\"p_method_saveMessage\"");
            }

            m_saveMessage =
              p_method_saveMessage;
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Exception HandleException(
            Exception p_oex,
            Guid p_g_message_id)
        {
            SaveException(p_oex);

            return p_oex;
        }

        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveException(
            Exception p_oex)
        {
            string
              timestamp;

            // Any failure while formatting or inside the save delegate is swallowed, so logging
            // can never replace or mask the exception being handled.
            try
            {

                timestamp =
                  string.Format(
                    "{0}",
                    DateTime.Now.ToString(
                      CultureInfo.InvariantCulture));

                // Each entry is a heading line "# Exception (timestamp)", a blank line, then the
                // collected exception messages, all with CRLF line ends; the timestamp uses the
                // invariant culture, so it reads the same whatever the machine's culture settings.
                m_saveMessage
                  (
                    string.Format(
                      "# Exception ({0})" + "\r" + "\n" +
                      "\r" + "\n" +
                      "{1}" + "\r" + "\n",
                      timestamp,
                      MessageExtensions.GetExceptionMessages(p_oex)));
            }
            catch
            {
            }
        }
    }
}
