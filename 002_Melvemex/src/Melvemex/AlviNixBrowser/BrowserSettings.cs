/*
 * Holds the options a content browser is configured with, all fixed at construction except
 * Language. The constructor throws ArgumentNullException for a null token delegate and for any
 * null or blank string argument except appLoginRedirectKey. Several values are read through
 * internal accessors, and the public Get methods pass those same stored values out under other
 * names: the base URL is the master-data code, the download folder is the process mode, the header
 * value is the token key and the user-agent suffix is the redirect key.
 */
using System;

namespace Melvemex.AlviNixBrowser
{
    public class BrowserSettings
    {
        private readonly string _AppName;
        private readonly BrowserType _Type;
        private readonly string _ProcessMode;
        private readonly string _YourMasterDataCode;
        private string _Language;
        private readonly string _TokenKey;
        private readonly Func<string> _BearerToken;
        private readonly string _AppLoginRedirectKey;

        public BrowserSettings(string appName, BrowserType type, string processMode, string tokenKey,
            string language, Func<string> bearerToken,
            string yourMasterDataCode, string appLoginRedirectKey)
        {
            // Checks run in this order, so only the first failing argument is reported; for
            // example, a blank processMode is named even when language is blank too.
            // Whitespace-only text counts as missing.
            if (string.IsNullOrWhiteSpace(processMode))
                throw new ArgumentNullException(nameof(processMode));

            if (string.IsNullOrWhiteSpace(tokenKey))
                throw new ArgumentNullException(nameof(tokenKey));

            if (string.IsNullOrWhiteSpace(language))
                throw new ArgumentNullException(nameof(language));

            if (bearerToken == null)
                throw new ArgumentNullException(nameof(bearerToken));

            if (string.IsNullOrWhiteSpace(appName))
                throw new ArgumentNullException(nameof(appName));

            if (string.IsNullOrWhiteSpace(yourMasterDataCode))
                throw new ArgumentNullException(nameof(yourMasterDataCode));

            this._Type = type;
            this._ProcessMode = processMode;
            this._TokenKey = tokenKey;
            // Set through the property, whose setter does no checking, so Language can later be
            // set to null or blank.
            this.Language = language;
            this._BearerToken = bearerToken;
            this._AppName = appName;
            this._YourMasterDataCode = yourMasterDataCode;
            this._AppLoginRedirectKey = appLoginRedirectKey;
        }

        public string AppName => _AppName;

        public BrowserType Type()
        {
            return _Type;
        }

        internal string ProcessMode()
        {
            return _ProcessMode;
        }

        public string YourMasterDataCode()
        {
            return _YourMasterDataCode;
        }

        public string BrowserTypeCode()
        {
            // Any Type other than BrowserType's default value gives the OTHER code;
            // default(BrowserType) gives BROWSER_TYPE_CODE_DEFAULT.
            if (this.Type() != default(BrowserType))
                return "BROWSER_TYPE_CODE_OTHER";

            return "BROWSER_TYPE_CODE_DEFAULT";
        }

        public string Language
        {
            get => _Language;
            set => _Language = value;
        }

        internal string TokenKey()
        {
            return _TokenKey;
        }

        internal Func<string> BearerToken()
        {
            return _BearerToken;
        }

        public string TokenKeyValue()
        {
            // Formatting one string with "{0}" returns the same text, and the constructor already
            // rejected a blank key, so this is the token key unchanged.
            return string.Format("{0}", this.TokenKey());
        }

        public string AppLoginRedirectKey()
        {
            return this._AppLoginRedirectKey;
        }

        /// <summary>The content service's address: the proxy address the client service was given.</summary>
        public string GetBaseUrl()
        {
            return YourMasterDataCode();
        }

        /// <summary>The value of the header each browser navigation carries (the token key, the Revit version).</summary>
        public string GetHeaderValue()
        {
            return TokenKeyValue();
        }

        /// <summary>The folder downloaded content is saved in.</summary>
        public string GetDownloadFolder()
        {
            return ProcessMode();
        }

        /// <summary>The extension a downloaded family file is saved with: Revit's family files end in .rfa.</summary>
        public string GetFileExtension()
        {
            return ".rfa";
        }

        /// <summary>Supplies the bearer token of the signed-in session for requests to the content service.</summary>
        public Func<string> GetTokenProvider()
        {
            // Returns the delegate itself, not a token; each invocation runs the caller-supplied
            // function again.
            return BearerToken();
        }

        /// <summary>The client's description appended to the browser's user agent.</summary>
        public string GetUserAgentSuffix()
        {
            // May be null or blank, because the constructor does not check the redirect key.
            return AppLoginRedirectKey();
        }
    }
}
