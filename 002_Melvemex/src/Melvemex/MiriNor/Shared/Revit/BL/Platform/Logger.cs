using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Melvemex.Shared.General.Exceptions;
using Melvemex.Shared.General.UserinterfaceLayer.General;
using ALBLLogManager;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    /// <summary>
    /// Writes a colour-coded session log file and forwards every message to the shared log
    /// instance; all state is static, so one log file per process.
    /// </summary>
    public class Logger
    {
        /// <summary>
        ///  the entry for the file log at first, you will use the function "start_log" to fix the entry path.
        /// </summary>
        private static string _strLogFileName;
        private static readonly ILog LOG_INSTANCE;

        static Logger()
        {
            // this most only be called once per application !
            LOG_INSTANCE = (new LogSingleton()).Instance;
        }

        /// <summary>
        /// Launch the default external program to view the Log.
        /// </summary>
        public static void ViewLog()
        {
            if (!String.IsNullOrEmpty(_strLogFileName))
            {
                try
                {
                    Process.Start(_strLogFileName);
                }
                catch (Exception e)
                {
                    HandleExceptions.HandleException(e);
                }
            }
        }

        /// <summary>
        /// the two perfomers to start a log session.
        /// if the path "path" is not valid be sure to unlock the file, delete is manualy, or replace the path soo there it is written !!!
        /// </summary>
        /// <param name="sPath"></param>
        public static void start_log( string sPath)
        {
            // A second call while started is ignored; if Init fails the start line still goes to
            // LOG_INSTANCE but isStarted stays false, so a later call retries.
            if (!isStarted)
            {
                if (Init(sPath))
                {
                    isStarted = true;
                }

                LOG_INSTANCE.InfoAlways("------------------ Start Log ------------------");
            }
        }

        /// <summary>
        ///  General function to write
        /// </summary>
        /// <param name="message"></param>
        public static void write_internal_comment_always(String strMessage)
        {
            LOG_INSTANCE.InfoAlways(strMessage);
        }

        /// <summary>
        ///  General function to write
        /// </summary>
        /// <param name="message"></param>
        public static void write_internal_comment(String strMessage)
        {
            LOG_INSTANCE.Info(strMessage);
        }

        /// <summary>
        /// specialized function to write warning.
        /// </summary>
        /// <param name="message"></param>
        public static void write_internal_warning(String strMessage)
        {
            LOG_INSTANCE.Warning(strMessage);
        }

        /// <summary>
        ///  specialiazed function to write error.
        /// </summary>
        /// <param name="message"></param>
        public static void write_internal_error(String strMessage)
        {
            LOG_INSTANCE.Error(strMessage);
        }

        /// <summary>
        ///  specialized function to write comment.
        /// </summary>
        /// <param name="strMessage"></param> <param name="args"></param>
        public static void write_comment(String strMessage, params Object[] args)
        {
            // Without args the message is written as is, so braces in it need no escaping; with
            // args it must be a valid format string or String.Format throws.
            string strFinal = (args.Length == 0) ? strMessage : String.Format(strMessage, args);
            // Writes to the file first, then to the log instance; WriteLine swallows file errors,
            // so the log instance still receives the message.
            WriteLine(Resources.Resources_en.COMMENT, strFinal);
            LOG_INSTANCE.Info(strFinal);
        }

        /// <summary>
        ///  specialized function to write warning.
        /// </summary>
        /// <param name="strMessage"></param> <param name="args"></param>
        public static void write_warning(String strMessage, params Object[] args)
        {
            string strFinal = (args.Length == 0) ? strMessage : String.Format(strMessage, args);
            WriteLine(Resources.Resources_en.WARNING, strFinal);
            LOG_INSTANCE.Warning(strFinal);
        }

        /// <summary>
        ///  specialized function to write error
        /// </summary>
        /// <param name="strMessage"></param> <param name="args"></param>
        public static void write_error(String strMessage, params Object[] args)
        {
            string strFinal = (args.Length == 0) ? strMessage : String.Format(strMessage, args);
            WriteLine(Resources.Resources_en.ERROR, strFinal);
            LOG_INSTANCE.Error(strFinal);
        }

        /// <summary>
        /// Write an exception as an error
        /// </summary>
        /// <param name="e">The thrown exception</param>
        public static void LogException(Exception e)
        {
            // Note: do not call this function from a thread, 
            // it will cause the display of the message thread bound.
            LogException(e, false);
        }

        /// <summary>
        /// Write an exception as an error or a warning
        /// </summary>
        /// <param name="e">The thrown exception</param> 
        public static void LogException(Exception e, bool bAsWarning)
        {
            LogException(e, bAsWarning, 0);
        }

        /// <summary>
        /// Write an exception as an error or a warning
        /// </summary>
        /// <param name="e">The thrown exception</param>
        private static void LogException(Exception e, bool bAsWarning, Int32 indentLevel)
        {
            // Deserialize is called before Message is read, since EDaltavoException may fill its
            // message there.
            FormatExceptionMessage(e);

            // Each aggregate level indents by three underscores, for example level 2 gives
            // "______" before the message.
            string strExceptionMessage = string.Empty.PadRight(3 * indentLevel, '_') + e.Message + GetDataString(e);
            // Inner messages are appended on new lines until an AggregateException is reached; its
            // children are logged separately below, each as its own entry.
            if (!(e is AggregateException))
            {
                Exception inner = e.InnerException;
                while (inner != null)
                {
                    FormatExceptionMessage(inner);
                    strExceptionMessage += "\n" + inner.Message;
                    if (!(inner is AggregateException))
                    {
                        inner = inner.InnerException;
                    }
                    else
                    {
                        inner = null;
                    }
                }
            }

            if (bAsWarning)
                write_warning(strExceptionMessage);
            else
                write_error(strExceptionMessage);

            AggregateException aggregatedException = e as AggregateException;
            if (aggregatedException != null)
            {
                foreach (var inner in aggregatedException.InnerExceptions)
                {
                    // Recursion logs each child of an AggregateException one indentation level
                    // deeper, with the same warning or error choice.
                    LogException(inner, bAsWarning, indentLevel + 1);
                }
            }
        }

        /// <summary>
        /// Accumulates the entries of the exception's data dictionary. If nothing has been found, 
        /// it will return the string.Empty, Otherwise it will list the entries in a new line delimited with ", " .
        /// </summary>
        /// <param name="exception">Exception containing the interested data</param>
        private static string GetDataString(Exception exception)
        {
            string returnValue = string.Empty;

            // Keys and values are concatenated as they are; a null value gives "Key: ".
            System.Collections.Generic.List<string> errors = exception.Data.Cast<System.Collections.DictionaryEntry>().Select(dictionaryEntry => dictionaryEntry.Key + ": " + dictionaryEntry.Value).ToList();

            // Testing if it is empty
            if (errors.Count > 0)
                returnValue = "\n" + string.Join(", ", errors) + "\n";

            return returnValue;
        }

        /// <summary>
        /// end the log session.
        /// </summary>
        public static void end_log()
        {
            if (isStarted)
            {
                // If Uninit fails isStarted stays true, so end_log can be called again; the end
                // line is written either way.
                if (Uninit())
                {
                    isStarted = false;
                }

                LOG_INSTANCE.InfoAlways("------------------ End Log ------------------");
            }
        }

        /// <summary>
        /// this method is used to verify if the log is already used or log is free.
        /// </summary>
        /// <returns></returns>
        public static bool IsAlreadyInUse()
        {
            return isStarted;
        }

        private static void FormatExceptionMessage(Exception e)
        {
            EDaltavoException commandException = e as EDaltavoException;
            if (commandException != null)
                commandException.Deserialize();
        }

        /// <summary>
        /// this function is used to initialyse the log file of the session via writing of the header
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        private static bool Init(string sPath)
        {
            try
            {
                // A missing file or one over 8 MB (8 388 608 bytes) is recreated with a fresh
                // header; otherwise new sessions are appended to the existing file.
                if (!File.Exists(sPath) || (new System.IO.FileInfo(sPath)).Length > 1024 * 1024 * 8)
                {
                    // FileShare.ReadWrite lets ViewLog open the file in another program while the
                    // writer keeps it open.
                    m_writer = new StreamWriter(new FileStream(sPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite));
                    m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Header_Part1);
                    m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Header_Part2);
                    m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Header_Part3);
                    // Log_Standard_End must be the last text in the file: every later write seeks
                    // back over it and writes it again.
                    m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_End);

                    WriteStartLogSession();
                }
                else
                {
                    if (!isStarted)
                    {
                        m_writer = new StreamWriter(new FileStream(sPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite));
                    }

                    WriteStartLogSession();
                }

                // The file name is set only after a successful open, so ViewLog does nothing for a
                // log that failed to start.
                _strLogFileName = sPath;
                m_writer.NewLine = Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.WindowsNewLine;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// this function is used for closing the current log session properlly.
        /// </summary>
        /// <returns></returns>
        private static bool Uninit()
        {
            // Cleared before writing so ViewLog stops opening the file even if the end block
            // fails.
            _strLogFileName = null;

            try
            {
                PrepareWrite();
                WriteEndLogSession();
                EndWrite();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false instead of throwing when the log is not started (m_writer null) or the
        /// write fails.
        /// </summary>
        private static bool WriteLine(String strColor, String strMessage)
        {
            try
            {
                string strMessageToLog = DateTime.Now.ToString() + Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.ColonedSpace + strMessage;

                PrepareWrite();
                // Each entry is wrapped in a font colour tag so the viewer shows comments,
                // warnings and errors in different colours.
                m_writer.Write(string.Format(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.FormatFontColor, strColor));
                m_writer.WriteLine(strMessageToLog);
                m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.CloseFontColorTag);
                EndWrite();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private static void WriteStartLogSession()
        {
            PrepareWrite();

            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_Start);
            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.SessionStart + DateTime.Now.ToString() + Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_End);
            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_Close);
            EndWrite();
        }

        private static void WriteEndLogSession()
        {
            PrepareWrite();

            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_Start);
            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.SessionEnd + DateTime.Now.ToString() + Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_End);
            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_Close);
            EndWrite();
        }

        /// <summary>
        /// for the opening of log and to write at his end.
        /// </summary>
        private static void PrepareWrite()
        {
            // flush to be sure that the end of the file is well set !
            m_writer.Flush();

            // to be shure that the end is correct !
            // we have to be sure to be at our place and write the message correcly !
            long n = Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_End.Length;
            // Seeking back by the string length assumes one byte per character of Log_Standard_End
            // in the writer's encoding; the next write overwrites the closing text, then EndWrite
            // restores it.
            m_writer.BaseStream.Seek(-n, SeekOrigin.End);
        }

        /// <summary>
        /// for the closing
        /// </summary>
        private static void EndWrite()
        {
            m_writer.Write(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Log_Standard_End);
            // Flushing after each entry keeps the file complete on disk if the host process ends
            // without end_log.
            m_writer.Flush();
        }

        private static bool isStarted = false;
        private static StreamWriter m_writer;
    }
}
