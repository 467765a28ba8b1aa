using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Path = System.IO.Path;
using Melvemex.AlviNixBrowser;

namespace PlPlacer
{
    internal class ContentBrowserControl: UserControl
    {
        private readonly IContentDownloader _contentDownloader;
        private BrowserSettings _browserSettings;
        private bool _applyUserAgent;
        private readonly WebBrowserJS _webBrowserJs;
        private EventHandler<ActionClickEventArgs> _onActionClick;
        private System.ComponentModel.IContainer components;
        private WebBrowser webBrowser;

        [DllImport("urlmon.dll", EntryPoint = "UrlMkSetSessionOption", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(
                int dwOption,
                string pBuffer,
                int dwBufferLength,
                int dwReserved);
        
        public ContentBrowserControl()
        {
            _applyUserAgent = true;
            InitializeComponent();
            _contentDownloader = new ContentDownloader();
            webBrowser.ScriptErrorsSuppressed = true;
            _webBrowserJs = new WebBrowserJS();
            webBrowser.ObjectForScripting = GetWebBrowserJs();
            GetWebBrowserJs().OnActionClick
                    += OnWebBrowserActionClick;
        }

        private WebBrowserJS GetWebBrowserJs()
        {
            return _webBrowserJs;
        }

        public BrowserSettings BrowserSettings
        {
            get
            {
                return _browserSettings;
            }
            set
            {
                _browserSettings = value;
                LoadContent();
            }
        }

        public event EventHandler<ActionClickEventArgs> OnActionClick
        {
            add
            {
                EventHandler<ActionClickEventArgs> handler = _onActionClick;
                EventHandler<ActionClickEventArgs> handler2;
                do
                {
                    handler2 = handler;
                    EventHandler<ActionClickEventArgs> value2
                            = (EventHandler<ActionClickEventArgs>)Delegate
                            .Combine(handler2, value);
                    handler = Interlocked.CompareExchange(
                            ref _onActionClick,
                            value2,
                            handler2);
                } while (handler != handler2);
            }

            remove
            {
                EventHandler<ActionClickEventArgs> handler = _onActionClick;
                EventHandler<ActionClickEventArgs> handler2;
                do
                {
                    handler2 = handler;
                    EventHandler<ActionClickEventArgs> value2
                            = (EventHandler<ActionClickEventArgs>)Delegate
                            .Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref _onActionClick, value2, handler2);
                } while (handler != handler2);
            }
        }

        public void LoadContent()
        {
            var text = _browserSettings.GetBaseUrl() + EncodedStrings.Decoder.Decode(
                    364838) + _browserSettings.Language;
            webBrowser.Navigate(
                    text,
                    null,
                    null,
                    GetAdditionalHeaders());
        }

        private string GetAdditionalHeaders()
        {
            return string.Format(
                    EncodedStrings.Decoder.Decode(364862),
                    EncodedStrings.Decoder.Decode(364886),
                    _browserSettings.GetHeaderValue());
        }

        private void OnWebBrowserActionClick(
                object sender,
                ActionClickEventArgs e)
        {
            if (_browserSettings == null)
            {
                throw new ArgumentNullException(EncodedStrings.Decoder.Decode(364910));
            }

            foreach (DTOContentBrowserElement webBrowserElement in e.GetElements())
            {
                var text = _contentDownloader.DownloadElement(
                        webBrowserElement,
                        _browserSettings.GetDownloadFolder(),
                        _browserSettings.GetFileExtension(),
                        GetUserAgent(),
                        _browserSettings.GetBaseUrl(),
                        _browserSettings.GetTokenProvider());
                if (!string.IsNullOrWhiteSpace(text))
                {
                    webBrowserElement.DownloadedFilePath = text;
                }
            }

            var eventHandler = _onActionClick;
            eventHandler?.Invoke(this, e);
        }

        private void ApplyUserAgent() 
        { 
            var userAgent = GetUserAgent();
            UrlMkSetSessionOption(268435458, null, 0, 0);
            UrlMkSetSessionOption(268435457, userAgent, userAgent.Length, 0); 
        }

        private string GetUserAgent()
        {
            return EncodedStrings.Decoder.Decode(
                    364946) + _browserSettings.GetUserAgentSuffix();
        }

        private void OnWebBrowserNavigating(
                object sender,
                WebBrowserNavigatingEventArgs e)
        {
            if (_applyUserAgent)
            {
                ApplyUserAgent();
                _applyUserAgent = false;
            }
            else
            {
                var text = e.Url.ToString();
                e.Cancel = true;
                _applyUserAgent = true;
                webBrowser.Navigate(
                        new Uri(text, UriKind.Absolute),
                        e.TargetFrameName,
                        null,
                        GetAdditionalHeaders());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?
                        .Dispose();
            }

            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            webBrowser = new WebBrowser();
            SuspendLayout();
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.Location =
                    new System.Drawing.Point(0, 0);
            webBrowser.MinimumSize =
                    new System.Drawing.Size(20, 20);
            webBrowser.Name = EncodedStrings.Decoder.Decode(364966);
            webBrowser.Size = new System.Drawing.Size(1000, 563);
            webBrowser.TabIndex = 0;
            webBrowser.Navigating +=
                    OnWebBrowserNavigating;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(webBrowser);
            Name = EncodedStrings.Decoder.Decode(365010);
            Size = new System.Drawing.Size(1000, 563);
            ResumeLayout(false);
        }
    }
}
