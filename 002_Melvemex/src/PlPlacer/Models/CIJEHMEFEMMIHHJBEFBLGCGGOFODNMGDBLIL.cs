/*
 * Holds descriptive data for one application entry, plus a small message that carries a yes/no
 * answer. AppInfo is a plain property bag. Every public property except ResourceKey reads and
 * writes one private field, with no validation or change notification, so values can be set in any
 * order and are read back exactly as stored. The constructor sets only the enabled flag. Every
 * other field starts at its default: null, false or the enum's zero value. SelectionMessage
 * derives from MessageBase and keeps the flag given to its constructor in a settable IsConfirmed
 * property.
 */
namespace PlPlacer.Models
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// The setters do no checks, so null strings and images are accepted and consumers must handle
    /// them. The images come in enabled and disabled pairs (small icon, large icon, preview), and
    /// nothing here keeps the two halves of a pair consistent.
    /// </summary>
    public class AppInfo
    {
        private string appId;
        private string appName;
        private string displayName;
        private string version;
        private string clientId;
        private string clientSecret;
        private string scope;
        private bool isGeneric;
        private bool isEnabled;
        private bool isSelected;
        private ImageSource logo;
        private string description;
        private string url;
        private string manufacturer;
        private Melvemex.PlPlacer.Shared.Enums.PlatformEnum platform;
        private string productName;
        private string productVersion;
        private System.Drawing.Image smallIcon;
        private System.Drawing.Image largeIcon;
        private System.Drawing.Image smallIconDisabled;
        private System.Drawing.Image largeIconDisabled;
        private string helpUrl;
        private bool isBeta;
        private System.Drawing.Image preview;
        private System.Drawing.Image previewDisabled;
        private string tooltip;

        public string AppId
        {
            get { return this.appId; }
            set { this.appId = value; }
        }

        public string AppName
        {
            get { return this.appName; }
            set { this.appName = value; }
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        public string ClientId
        {
            get { return this.clientId; }
            set { this.clientId = value; }
        }

        public string ClientSecret
        {
            get { return this.clientSecret; }
            set { this.clientSecret = value; }
        }

        public string Scope
        {
            get { return this.scope; }
            set { this.scope = value; }
        }

        public bool IsGeneric
        {
            get { return this.isGeneric; }
            set { this.isGeneric = value; }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }

        /// <summary>
        /// Logo is a WPF ImageSource, while the icon and preview properties use
        /// System.Drawing.Image. The two kinds are different types, so code that needs one form
        /// from the other must convert it.
        /// </summary>
        public ImageSource Logo
        {
            get { return this.logo; }
            set { this.logo = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        public string Manufacturer
        {
            get { return this.manufacturer; }
            set { this.manufacturer = value; }
        }

        public Melvemex.PlPlacer.Shared.Enums.PlatformEnum Platform
        {
            get { return this.platform; }
            set { this.platform = value; }
        }

        public string ProductName
        {
            get { return this.productName; }
            set { this.productName = value; }
        }

        public string ProductVersion
        {
            get { return this.productVersion; }
            set { this.productVersion = value; }
        }

        public System.Drawing.Image SmallIcon
        {
            get { return this.smallIcon; }
            set { this.smallIcon = value; }
        }

        public System.Drawing.Image LargeIcon
        {
            get { return this.largeIcon; }
            set { this.largeIcon = value; }
        }

        public System.Drawing.Image SmallIconDisabled
        {
            get { return this.smallIconDisabled; }
            set { this.smallIconDisabled = value; }
        }

        public System.Drawing.Image LargeIconDisabled
        {
            get { return this.largeIconDisabled; }
            set { this.largeIconDisabled = value; }
        }

        public string HelpUrl
        {
            get { return this.helpUrl; }
            set { this.helpUrl = value; }
        }

        /// <summary>
        /// This getter has no backing field and no setter. Each read calls TextStore.Get with the
        /// fixed key 7964, so every instance returns the same lookup result, taken at the time of
        /// the read.
        /// </summary>
        public string ResourceKey
        {
            get { return global::Localization.TextStore.Get(7964); }
        }

        public bool IsBeta
        {
            get { return this.isBeta; }
            set { this.isBeta = value; }
        }

        public System.Drawing.Image Preview
        {
            get { return this.preview; }
            set { this.preview = value; }
        }

        public System.Drawing.Image PreviewDisabled
        {
            get { return this.previewDisabled; }
            set { this.previewDisabled = value; }
        }

        public string Tooltip
        {
            get { return this.tooltip; }
            set { this.tooltip = value; }
        }

        /// <summary>
        /// Only isEnabled is assigned here. A new entry is therefore enabled, but not selected,
        /// generic or beta, until those are set.
        /// </summary>
        public AppInfo()
        {
            isEnabled = true;
        }
    }

    /// <summary>
    /// The flag is stored through the public property, so it can still be changed after the message
    /// is built.
    /// </summary>
    public class SelectionMessage : MessageBase
    {
        private bool isConfirmed;

        /// <summary>
        /// The argument a becomes the initial value of IsConfirmed.
        /// </summary>
        public SelectionMessage(bool a)
        {
            IsConfirmed = a;
        }

        public bool IsConfirmed
        {
            get { return this.isConfirmed; }
            set { this.isConfirmed = value; }
        }
    }
}
