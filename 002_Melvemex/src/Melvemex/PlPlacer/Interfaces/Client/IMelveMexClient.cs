/*
 * Declares the client's session and settings contract: the user name, the last update check, a
 * blocked flag, language and localization, proxy settings, the server URL and the
 * ProductLinePlacer instance. It also declares actions for connecting, logging and showing
 * messages. Most values are exposed as Get/Set method pairs. Language, Localization and
 * ProxyUserName are read-write properties, and Languages and Version are read-only.
 */
using System;
using System.Collections.Generic;

using System.Security;

using Melvemex.PlPlacer.Client.BL.ProductLinePlacer;

namespace Melvemex.PlPlacer.Interfaces.Client
{
    public interface IMelveMexClient
    {
        string GetUserName();
        void SetUserName(string value);
        System.DateTime GetLastUpdateCheck();
        void SetLastUpdateCheck(System.DateTime value);

        bool GetIsBlocked();
        void SetIsBlocked(bool value);

        string Language
        {
            get;
            set;
        }
        Dictionary<string, string> Languages
        {
            get;

        }
        string Localization
        {
            get;
            set;
        }

        bool GetUseProxy();
        void SetUseProxy(bool value);

        ProductLinePlacer GetProductLinePlacer();
        void SetProductLinePlacer(ProductLinePlacer value);

        /// <summary>
        /// The proxy password is passed as a SecureString in both directions, never as a plain
        /// string.
        /// </summary>
        SecureString GetProxyPassword();
        void SetProxyPassword(SecureString value);

        string ProxyUserName
        {
            get;
            set;
        }

        /// <summary>
        /// Proxy address and port have getters only in this contract.
        /// </summary>
        string GetProxyAddress();
        string GetProxyPort();
        string GetServerUrl();
        void SetServerUrl(string value);
        bool GetIsConnected();
        string Version
        {
            get;
        }



        string GetClientId();
        bool CheckConnection();

        string GetLogFilePath();
        void OpenLogFile();
        void ShowMessage(string message);
        void Disconnect();
    }
}
