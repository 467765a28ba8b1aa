/*
 * Declares a COM-visible store of typed template settings, each read and written by project
 * information name.
 */
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Melvemex.PlPlacer.Interfaces.Configuration
{
    [ComVisible(true)]
    [Guid("D40800D1-0079-4be1-9625-A73BE2134F43")]
    public interface ITemplateConfig
    {

        /// <summary>
        /// Bools are marshalled as one-byte values (UnmanagedType.U1) for both the return value and
        /// the parameter, so COM callers see a single byte rather than a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetBool(string projectInformationName,[MarshalAs(UnmanagedType.U1)] bool value);
        double GetDouble(string projectInformationName, double value);
        ITemplateConfig GetInstance();
        int GetInt(string projectInformationName, int value);
        string GetString(string projectInformationName, string value);
        /// <summary>
        /// Unlike the other getters, this one takes a string as its second argument, while its
        /// matching setter takes a StringCollection.
        /// </summary>
        StringCollection GetStringCollection(string projectInformationName, string value);
        void SetBool(string projectInformationName, [MarshalAs(UnmanagedType.U1)] bool value);
        void SetDouble(string projectInformationName, double value);
        void SetInt(string projectInformationName, int value);
        void SetString(string projectInformationName, string value);
        void SetStringCollection(string projectInformationName, StringCollection value);
    }
}
