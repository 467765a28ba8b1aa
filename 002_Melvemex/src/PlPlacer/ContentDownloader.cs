using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Path = System.IO.Path;

using Melvemex.AlviNixBrowser;

namespace PlPlacer
{
    public class ContentDownloader : IContentDownloader
    {
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetGetCookieEx(
            string pchURL,
            string pchCookieName,
            StringBuilder pchCookieData,
            ref int pcchCookieData,
            int dwFlags,
            IntPtr lpReserved);
        
        public string DownloadElement(
                DTOContentBrowserElement element,
                string downloadFolder,
                string fileExtension,
                string userAgent,
                string baseUrl,
                Func<string> tokenProvider)
        {
            var text = DownloadFile(
                    downloadFolder,
                    fileExtension,
                    userAgent,
                    IsOnBaseServer(baseUrl, element.FileURL) ? tokenProvider : null,
                    element.FileURL);

            DownloadFile(
                    downloadFolder,
                    EncodedStrings.Decoder.Decode(
                        9818),
                    userAgent,
                    IsOnBaseServer(baseUrl, element.FileTypesURL) ? tokenProvider : null,
                    element.FileTypesURL);
            
            return text;
        }

        private static bool IsOnBaseServer(string baseUrl, string url)
        {
            Uri baseUri;
            Uri target;
            return Uri.TryCreate(baseUrl, UriKind.Absolute, out baseUri)
                    && Uri.TryCreate(url, UriKind.Absolute, out target)
                    && Uri.Compare(
                            baseUri,
                            target,
                            UriComponents.SchemeAndServer,
                            UriFormat.Unescaped,
                            StringComparison.OrdinalIgnoreCase) == 0;
        }

        private string DownloadFile(
                string folder,
                string extension,
                string userAgent,
                Func<string> tokenProvider,
                string url)
        {
            var text = string.Empty;
            if (string.IsNullOrWhiteSpace(url))
            {
                return text;
            }
            try
            {
                var fileName = string.Empty;
                using (WebClient webClient = new WebClient())
                {
                    webClient.Headers.Set(
                            EncodedStrings.Decoder.Decode(185092),
                            userAgent);
                    if (tokenProvider != null)
                    {
                        webClient.Headers.Add(
                                EncodedStrings.Decoder.Decode(365064),
                                EncodedStrings.Decoder.Decode(365094) + tokenProvider());
                    }
                    using (Stream responseStream = webClient.OpenRead(new Uri(url)))
                    {
                        var text2 =
                                webClient.ResponseHeaders[EncodedStrings.Decoder.Decode(365112)];
                        if (!string.IsNullOrEmpty(text2))
                        {
                            var num = text2
                                    .IndexOf(
                                            EncodedStrings.Decoder.Decode(365154),
                                            StringComparison
                                                    .CurrentCultureIgnoreCase);
                            if (num >= 0)
                            {
                                fileName = Path.GetFileNameWithoutExtension(text2.Substring(num + EncodedStrings.Decoder.Decode(365154).Length)
                                        .Replace(
                                            EncodedStrings.Decoder.Decode(22224),
                                                string.Empty));
                            }

                            if (string.IsNullOrWhiteSpace(fileName))
                            {
                                return fileName;
                            }
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                responseStream?.CopyTo(
                                        memoryStream);
                                text = Path.Combine(
                                        folder,
                                        fileName + extension);
                                File.WriteAllBytes(
                                        text,
                                        memoryStream.ToArray());
                            }
                        }
                    }
                }
            }
            catch { }

            return text;
        }

        public static CookieContainer GetCookieContainer(
                Uri uri)
        {
            var num = 131072;
            var stringBuilder = new StringBuilder(num);
            if (!InternetGetCookieEx(
                    uri.ToString(),
                    null,
                    stringBuilder,
                    ref num,
                    8192,
                    IntPtr.Zero))
            {
                if (num < 0)
                {
                    return null;
                }
                stringBuilder = new StringBuilder(num);
                if (!InternetGetCookieEx(
                        uri.ToString(),
                        null,
                        stringBuilder,
                        ref num,
                        8192,
                        IntPtr.Zero))
                {
                    return null;
                }
            }

            if (stringBuilder.Length <= 0)
            {
                return null;
            }
            var cookieContainer = new CookieContainer();
            var pairs = stringBuilder.ToString()
                    .Split(new[] { ';' })
                    .Select(
                        (part) => 
                            part.Split(
                                new[] { '=' },
                                StringSplitOptions.RemoveEmptyEntries))
                    .Where(
                        (part) =>
                                part.Length == 2)
                    .ToDictionary(
                        (sp) =>
                                sp[0].Trim(),
                        (sp) =>
                                sp[1].Trim());
            var domainFor = uri.Host.Replace(
                    EncodedStrings.Decoder.Decode(
                        365176),
                    string.Empty);
            foreach (var keyValuePair in pairs)
            {
                cookieContainer.Add(
                    new Cookie(keyValuePair.Key, keyValuePair.Value)
                    {
                        Domain = domainFor
                    });
            }

            return cookieContainer;
        }
    }
}
