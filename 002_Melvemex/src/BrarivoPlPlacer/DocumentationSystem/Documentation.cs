using Melvemex.Logger;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using BrarivoPlPlacer.Views;

namespace BrarivoPlPlacer.DocumentationSystem
{
    /// <summary>
    /// Manages the presentation of the remote documentation in a window
    /// </summary>
    internal class Documentation : IDocumentation
    {
        #region Static Fields

        /// <summary>
        /// Shared by all instances; once set, nothing shown here clears it.
        /// </summary>
        private static bool WindowWasShown;

        #endregion

        #region Private Fields

        private readonly string LinkToDoc;
        private readonly int DaysToNextCheck;
        private readonly IntPtr RevitHandle;

        private readonly NotificationMonitoring.IBrowserHandler CollapseHandler;

        private string ProductName;
        private string ProductVersion;

        private Documentation_BrowserWindow DocumentationWindow;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates new <see cref="Documentation"/> class
        /// </summary>
        /// <param name="linkToDoc">Required: The web URL of the
        /// documentation</param>
        /// <param name="daysToNextCheck">Required: How many days must pass
        /// between checks</param>
        /// <param name="collapseHandler">Required: The handler that tracks
        /// the documentation browser</param>
        /// <param name="revitHandle">Required: The handle of the Revit
        /// application</param>
        /// <param name="productName">Required: The name of the add-in</param>
        /// <param name="productVersion">Required: The version of the
        /// add-in</param>
        internal Documentation(

            string linkToDoc,
            int daysToNextCheck,
            NotificationMonitoring.IBrowserHandler collapseHandler,
            IntPtr revitHandle,

            string productName,
            string productVersion)
        {
            #region Check Mandatory Parameters

            if (string.IsNullOrWhiteSpace(linkToDoc))
            {
                throw new ArgumentNullException(nameof(linkToDoc));
            }

            // Zero or negative intervals are rejected.
            if (daysToNextCheck <= default(int))
            {
                throw new ArgumentOutOfRangeException(nameof(daysToNextCheck));
            }

            // A zero handle would leave the window without an owner.
            if (revitHandle == IntPtr.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(revitHandle));
            }

            if (string.IsNullOrWhiteSpace(productName))
            {
                throw new ArgumentNullException(nameof(productName));
            }

            if (string.IsNullOrWhiteSpace(productVersion))
            {
                throw new ArgumentNullException(nameof(productVersion));
            }

            if (collapseHandler is null)
            {
                throw new ArgumentNullException(nameof(collapseHandler));
            }

            #endregion

            // Present the remote documentation ALWAYS without browser cache by
            // appending a token to the link
            LinkToDoc = linkToDoc;
            // The query string is built by appending "name=...", so the stored link must end with
            // "?". A link that already holds a query ending in "&" still gets a "?" added.
            if (!LinkToDoc.EndsWith("?"))
            {
                LinkToDoc += "?";
            }

            DaysToNextCheck = daysToNextCheck;
            RevitHandle = revitHandle;

            ProductName = productName;
            ProductVersion = productVersion;

            CollapseHandler = collapseHandler;
        }

        #endregion

        /// <summary>
        /// Whether the documentation window has been shown
        /// </summary>
        public bool WasShown
        {
            get { return WindowWasShown; }
            private set { WindowWasShown = value; }
        }

        /// <summary>
        /// Closes the documentation window if it is open
        /// </summary>
        public void Close()
        {
            if (DocumentationWindow != null)
            {
                DocumentationWindow.Close();
            }
            // Cleared even if the Closed handler has already done it, so Close is safe to call
            // more than once.
            DocumentationWindow = null;
        }

        /// <summary>
        /// Sets the product name and version sent to the documentation server
        /// </summary>
        /// <param name="productName">Required: The name of the add-in</param>
        /// <param name="productVersion">Required: The version of the
        /// add-in</param>
        public void Configure(string productName, string productVersion)
        {
            if (string.IsNullOrWhiteSpace(productName))
            {
                throw new ArgumentNullException(nameof(productName));
            }

            if (string.IsNullOrWhiteSpace(productVersion))
            {
                throw new ArgumentNullException(nameof(productVersion));
            }

            ProductName = productName;
            ProductVersion = productVersion;
        }

        /// <summary>
        /// Brings the documentation window to the front, or creates it when it
        /// is not open
        /// </summary>
        public void Show(DateTime date)
        {
            // The flag is static, so it is shared by every instance and stays set once any
            // instance has shown its window.
            WasShown = true;

            if (DocumentationWindow != null)
            {
                if (DocumentationWindow.WindowState == WindowState.Minimized)
                {
                    DocumentationWindow.WindowState = WindowState.Normal;
                }
                DocumentationWindow.Activate();
                // Setting Topmost on and then off again raises the window above others without
                // leaving it pinned on top.
                DocumentationWindow.Topmost = true;
                DocumentationWindow.Topmost = false;
                DocumentationWindow.Focus();
            }
            else
            {
                ShowDocFromBegin(date);
            }
        }

        /// <summary>
        /// Reloads the documentation in the open window
        /// </summary>
        public bool TryShowMessage(DateTime date)
        {
            if (DocumentationWindow != null)
            {
                // Returns false when no window is open, so the caller decides whether to open one.
                DocumentationWindow.WebBrowser_Doc.Navigate(CompileURL(date));

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the link to the latest documentation
        /// </summary>
        private string CompileURL(DateTime date)
        {
            // Product name and version go into the query unescaped, so they must not contain
            // characters such as "&" or "=". A local time is converted to UTC first, giving for
            // example "timestamp=2021-03-04T09:05:07.120Z".
            string Link = string.Format(
                CultureInfo.InvariantCulture,
                "{0}name={1}&version={2}&timestamp={3}",
                LinkToDoc,
                ProductName,
                ProductVersion,
                date.ToUniversalTime().ToString(
                    "yyyy-MM-ddTHH:mm:ss.fffZ",
                    CultureInfo.InvariantCulture));

            // The days parameter is appended only when it differs from 20, so 20 is the value the
            // link leaves out; with 30 the link gains "&days=30".
            if (DaysToNextCheck != 20)
            {
                Link += string.Format(
                    CultureInfo.InvariantCulture,
                    "&days={0}",
                   DaysToNextCheck);
            }

            return Link;
        }

        /// <summary>
        /// Opens an HTTP or HTTPS link in the system browser
        /// </summary>
        /// <param name="link">The link to open</param>
        private static bool TryOpenLinkInBrowser(string link)
        {
            bool successful = false;

            if (Uri.TryCreate(link, UriKind.RelativeOrAbsolute, out Uri uri))
            {
                // Only absolute http and https links are handed to the shell, so relative links
                // and other schemes are never started as processes.
                if (uri.IsAbsoluteUri && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(link);
                        successful = true;
                    }
                    catch (Exception SystemException)
                    {
                        // A failure to start the browser is logged and reported as false rather
                        // than thrown into the browser event.
                        Melvemex.Logging.LogWriter.Write(
                            "Documentation",
                            LogMessages.ERROR_FOUND,
                            string.Format("Could not open link {0}: {1} - {2}", link, SystemException.GetType().Name, SystemException.Message));
                    }
                }
            }
            return successful;
        }

        /// <summary>
        /// Creates the browser window, owned by the Revit window, and
        /// navigates to the documentation
        /// </summary>
        private void ShowDocFromBegin(DateTime date)
        {
            DocumentationWindow = new Documentation_BrowserWindow();

            // The owner is set before Show so the window stays with the Revit window, minimising
            // and closing along with it.
            WindowInteropHelper Helper = new WindowInteropHelper(DocumentationWindow);
            Helper.Owner = RevitHandle;

            DocumentationWindow.Show();
            // Attached after Show; the matching Detach happens when the window closes.
            CollapseHandler.Attach(DocumentationWindow.WebBrowser_Doc);

            DocumentationWindow.WebBrowser_Doc.NewWindow +=
                new System.ComponentModel.CancelEventHandler(OpenNewWindow);

            // Closing the window clears the reference, so the next Show builds a new window
            // instead of touching a closed one.
            DocumentationWindow.Closed += new EventHandler(InformRevit);

            DocumentationWindow.WebBrowser_Doc.Navigate(CompileURL(date));
        }

        /// <summary>
        /// Opens a new link in the system browser instead of a new browser
        /// window
        /// </summary>
        private void OpenNewWindow(object HTMLPage, System.ComponentModel.CancelEventArgs NavigationCancel)
        {
            // The page that raised the event is read from the window's browser; the sender is not
            // used.
            HtmlDocument Page = DocumentationWindow.WebBrowser_Doc.Document;

            if (Page != null)
            {
                HtmlElement Element = Page.ActiveElement;
                // The active element may be an inner node such as an image inside a link, so the
                // search walks up the parents to the first one with a non-blank href.
                while (Element != null && string.IsNullOrWhiteSpace(Element.GetAttribute("href")))
                {
                    Element = Element.Parent;
                }

                if (Element != null)
                {
                    string ActiveElementURL = Element.GetAttribute("href");

                    // The browser's own new window is suppressed only when the system browser was
                    // opened; otherwise the default behaviour goes ahead.
                    NavigationCancel.Cancel = TryOpenLinkInBrowser(ActiveElementURL);
                }
            }
        }

        /// <summary>
        /// Releases the documentation window once it is closed
        /// </summary>
        private void InformRevit(object Window, EventArgs EventData)
        {
            // Handlers are removed before the reference is cleared, so the closed window keeps no
            // path back to this instance.
            DocumentationWindow.Closed -= new EventHandler(InformRevit);
            DocumentationWindow.WebBrowser_Doc.NewWindow -= new System.ComponentModel.CancelEventHandler(OpenNewWindow);

            CollapseHandler.Detach(DocumentationWindow.WebBrowser_Doc);
            DocumentationWindow = null;
        }
    }
}
