using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ErrorInterop
{
    /// <summary>
    /// The interface is visible to COM under a fixed GUID, so its members and their order must stay
    /// as they are.
    /// </summary>
    [ComVisible(true), Guid("2A778A88-7783-4a3f-9FD1-EEC303FB83B6")]
    public interface IErrorInfo
    {
        int Severity { get; }
        string TopOfStackTrace { get; }
        IErrorInfo SubErrorInfo(int index);
        string StackTrace { get; }
        int ParameterCount { get; }
        object Parameter(int index);
        int SubErrorInfoCount { get; }
        int ErrorCode { get; }
        /// <summary>
        /// The getter is marshalled as a one-byte U1 bool rather than the default four-byte form.
        /// </summary>
        bool IsTechnical { [return: MarshalAs(UnmanagedType.U1)] get; }
    }

    [ComVisible(true), Guid("EFEC6076-B297-4946-BA62-39F250F44F42")]
    public interface IErrorInfoProvider
    {
        IErrorInfo GetErrorInfo();
        void SetErrorInfo(IErrorInfo ppRestrictedErrorInfoInfo);
    }
}
