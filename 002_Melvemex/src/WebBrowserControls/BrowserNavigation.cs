using System;
using System.Runtime.InteropServices;

namespace BrowserNavigation
{
    /// <summary>
    /// The browser control's COM event sink that ExtendedWebBrowser connects in CreateSink: the two
    /// events it handles of the Windows WebBrowser's DWebBrowserEvents2 dispatch interface (IID and
    /// dispatch ids as the Windows SDK declares them).
    /// </summary>
    [ComImport]
    [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowserEventSink
    {
        [DispId(250)]
        void BeforeNavigate2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers, [In, Out] ref bool cancel);

        [DispId(271)]
        void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
    }
}
