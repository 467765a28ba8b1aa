/*
 * Hosts a Windows Forms content browser inside WPF and exposes its settings as a bindable
 * dependency property. The constructor creates the inner control, makes it the host's child,
 * copies the inner control's current settings into the property and forwards its action clicks.
 * After that, the property's change callback pushes each new BrowserSettings value down to the
 * inner control, and InvokeBrowserSearch asks the inner control to load content.
 */
using System;
using System.Windows;
using System.Windows.Forms.Integration;

namespace Melvemex.AlviNixBrowser
{
    public class AlviNixBrowserControl : WindowsFormsHost
    {
        private readonly global::PlPlacer.ContentBrowserControl _BrowserControl;
        public event EventHandler<global::PlPlacer.ActionClickEventArgs> OnActionClick;
        public static readonly DependencyProperty BrowserSettingsProperty;

        static AlviNixBrowserControl()
        {
            // WPF runs this callback only when the stored value actually changes; it reads the new
            // value back from the property and assigns it to the inner control, so bindings and
            // direct sets both reach the browser.
            AlviNixBrowserControl.BrowserSettingsProperty = DependencyProperty.Register("BrowserSettings", typeof(BrowserSettings), typeof(AlviNixBrowserControl), new PropertyMetadata((object)null, ((d, e) =>
            {
                if ((d as AlviNixBrowserControl)?._BrowserControl != null)
                {
                    (d as AlviNixBrowserControl)._BrowserControl.BrowserSettings
                        = (d as AlviNixBrowserControl).GetValue(e.Property) as BrowserSettings;
                }
            })));
        }

        public BrowserSettings BrowserSettings
        {
            get { return this.GetValue(AlviNixBrowserControl.BrowserSettingsProperty) as BrowserSettings; }
            set { this.SetValue(AlviNixBrowserControl.BrowserSettingsProperty, value); }
        }

        public AlviNixBrowserControl()
        {
            this._BrowserControl = new global::PlPlacer.ContentBrowserControl();
            this.Child = this._BrowserControl;
            // Seeds the property from the inner control, so the property and the browser start out
            // with the same settings object.
            this.SetBrowserSetting();
            this._BrowserControl.OnActionClick += delegate (object sender, global::PlPlacer.ActionClickEventArgs e)
            {
                // Re-raised with the host as sender; with no subscribers the click is simply
                // dropped.
                this.OnActionClick?.Invoke(this, e);
            };
        }

        private void SetBrowserSetting()
        {
            this.SetValue(AlviNixBrowserControl.BrowserSettingsProperty, this._BrowserControl.BrowserSettings);
        }

        public void InvokeBrowserSearch()
        {
            this._BrowserControl.LoadContent();
        }
    }
}
