using System;
using System.Security.Permissions;
using System.Windows.Forms;
using BrowserNavigation;


namespace WebBrowserControls
{
    /// <summary>
    /// Event data for a pending navigation; Cancel starts false, and handlers set it to true to
    /// stop the navigation.
    /// </summary>
    public class BrowserNavigatingEventArgs : EventArgs
    {
        bool cancel;

        private readonly string headers;
        private readonly byte[] postData;
        private readonly string targetFrameName;
        private readonly string url;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BrowserNavigatingEventArgs(string url, string targetFrameName, byte[] postData, string headers)
        {
            this.url = url;
            this.targetFrameName = targetFrameName;
            this.postData = postData;
            this.headers = headers;

            // Defaults to allowing navigation unless a handler opts out.
            SetCancel(false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetCancel() { return this.cancel; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetCancel(bool value) { this.cancel = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetHeaders() { return this.headers; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetPostData() { return this.postData; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTargetFrameName() { return this.targetFrameName; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUrl() { return this.url; }



    }


    /// <summary>
    /// Extends the Windows Forms browser by subscribing to the underlying ActiveX control's event
    /// interface directly, which surfaces navigation details such as post data, headers and HTTP
    /// error status.
    /// </summary>
    class ExtendedWebBrowser : WebBrowser, Melvemex.PlPlacer.Interfaces.Windows.IWebBrowserEvents, IWebBrowserEventSink
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExtendedWebBrowser()
        {
            // Disables the browser's own right-click menu for every instance.
            IsWebBrowserContextMenuEnabled = false;
        }

        /// <summary>
        /// Called by the ActiveX control through the connection point set up in CreateSink; the ref
        /// parameters let the handler's cancel decision flow back to the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IWebBrowserEventSink.BeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
        {
            OnBeforeNavigate2(pDisp, ref url, ref flags, ref targetFrameName, ref postData, ref headers, ref cancel);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IWebBrowserEventSink.NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
        {
            OnNavigateError(pDisp, ref url, ref frame, ref statusCode, ref cancel);
        }



        /// <summary>
        /// The base sink must be created first, since ActiveXInstance is used to attach the extra
        /// event connection right after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateSink()
        {
            // Create the sink
            base.CreateSink();
            // The cookie keeps the connection alive; it must be disconnected in DetachSink or the
            // control keeps a reference back to this object.
            cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ActiveXInstance, this, typeof(IWebBrowserEventSink));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void DetachSink()
        {
            // DetachSink may run without a prior CreateSink, so the cookie can be null here.
            if (null != cookie)
            {
                cookie.Disconnect();
                cookie = null;
            }
            // The extra connection is torn down before the base sink so that no event arrives on a
            // half-detached control.
            base.DetachSink();
        }

        event EventHandler<BrowserNavigatingEventArgs> Melvemex.PlPlacer.Interfaces.Windows.IWebBrowserEvents.BeforeNavigate2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                AddBeforeNavigate2(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                RemoveBeforeNavigate2(value);
            }
        }
        /// <summary>
        /// Lock-free add: retries until no other thread changed the delegate between the read and
        /// the compare-exchange, so concurrent subscriptions are never lost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddBeforeNavigate2(EventHandler<BrowserNavigatingEventArgs> value)
        {
            EventHandler<BrowserNavigatingEventArgs> eventHandler = this.beforeNavigate2;
            EventHandler<BrowserNavigatingEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BrowserNavigatingEventArgs> value2 = (EventHandler<BrowserNavigatingEventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref this.beforeNavigate2, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
        /// <summary>
        /// Same compare-exchange retry as adding; removing a handler that was never added leaves
        /// the list unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveBeforeNavigate2(EventHandler<BrowserNavigatingEventArgs> value)
        {
            EventHandler<BrowserNavigatingEventArgs> eventHandler = this.beforeNavigate2;
            EventHandler<BrowserNavigatingEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BrowserNavigatingEventArgs> value2 = (EventHandler<BrowserNavigatingEventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref this.beforeNavigate2, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        event EventHandler<BrowserNavigateErrorEventArgs> Melvemex.PlPlacer.Interfaces.Windows.IWebBrowserEvents.NavigateError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                AddNavigateError(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                RemoveNavigateError(value);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddNavigateError(EventHandler<BrowserNavigateErrorEventArgs> value)
        {
            EventHandler<BrowserNavigateErrorEventArgs> eventHandler = this.navigateError;
            EventHandler<BrowserNavigateErrorEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BrowserNavigateErrorEventArgs> value2 = (EventHandler<BrowserNavigateErrorEventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref this.navigateError, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveNavigateError(EventHandler<BrowserNavigateErrorEventArgs> value)
        {
            EventHandler<BrowserNavigateErrorEventArgs> eventHandler = this.navigateError;
            EventHandler<BrowserNavigateErrorEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BrowserNavigateErrorEventArgs> value2 = (EventHandler<BrowserNavigateErrorEventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref this.navigateError, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// The handler field is copied to a local first so a concurrent unsubscribe cannot null it
        /// between the check and the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
        {
            EventHandler<BrowserNavigatingEventArgs> eventHandler = beforeNavigate2;
            // With no subscribers, cancel is left as the control passed it, so navigation proceeds
            // unchanged.
            if (null != eventHandler)
            {
                // The direct casts assume the control passes these values as string and byte
                // array; a value of any other type throws InvalidCastException here.
                BrowserNavigatingEventArgs e = new BrowserNavigatingEventArgs((string)url, (string)targetFrameName, (byte[])postData, (string)headers);
                eventHandler(this, e);
                // With several handlers, the last one to set cancel decides, since all of them
                // share the same argument object.
                cancel = e.GetCancel();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnNavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
        {
            EventHandler<BrowserNavigateErrorEventArgs> eventHandler = navigateError;
            if (null != eventHandler)
            {
                // The status code arrives boxed and is unboxed to int; a boxed value of another
                // numeric type would throw.
                BrowserNavigateErrorEventArgs e = new BrowserNavigateErrorEventArgs((string)url, (string)frame, (int)statusCode);
                eventHandler(this, e);
                // Writing cancel back lets a handler suppress the browser's default error page.
                cancel = e.GetCancel();
            }
        }
        System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        private EventHandler<BrowserNavigatingEventArgs> beforeNavigate2;
        private EventHandler<BrowserNavigateErrorEventArgs> navigateError;
    }
}
namespace WebBrowserControls
{
    /// <summary>
    /// Event data for a failed navigation, carrying the target address, frame name and status code;
    /// handlers set Cancel to true to stop the default error handling.
    /// </summary>
    public class BrowserNavigateErrorEventArgs : EventArgs
    {
        bool cancel;

        private readonly string frame;
        private readonly int statusCode;
        private readonly string url;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BrowserNavigateErrorEventArgs(string url, string targetFrameName, int statusCode)
        {
            this.url = url;
            frame = targetFrameName;
            this.statusCode = statusCode;

            // Defaults to letting the browser handle the error normally.
            SetCancel(false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetCancel() { return this.cancel; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetCancel(bool value) { this.cancel = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetFrame() { return this.frame; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetStatusCode() { return this.statusCode; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUrl() { return this.url; }
    }
}
