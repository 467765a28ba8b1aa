/*
 * Sends crash reports to a remote errata service over HTTP. For each exception, HandleException
 * creates a random temp folder and writes a zip holding an error log and a user profile text. It
 * posts the zip as multipart form data together with UserComment, then deletes the folder. Derived
 * classes can change the log text, the profile text, the zip contents or the posting through the
 * protected virtual methods; the report folder field is set on each call before any of them run.
 * Failures while building or posting are swallowed, except an AggregateException from the blocking
 * post.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.Win32;
using Melvemex.ErrorHandler.Formatters;

namespace Melvemex.ErrorHandler.Handlers
{
    public class ErrataGardenHandler : IExceptionHandler
    {
        private const string CRASHREPORT_POSTVARIABLE = "ERRORREPORT";
        private const string CRASHREPORT_ZIP = "CRASHREPORT.ZIP";
        public const string ERRORLOG_TXT = "ERRORLOG.TXT";
        private const string POSTREPORT_URL = "http://errata.example/service.asmx/SubmitErrata";

        public const string PROFILE_TXT = "Profile.txt";

        protected readonly string _applicatioName;
        private readonly Func<string> _customData;

        private readonly string _safeApplicationName;
        private readonly string _version;
        private readonly HttpClient _httpClient;
        protected string _errorReportFolder;

        /// <summary>
        /// A missing name becomes "unknown". The safe name defaults to the name with spaces
        /// removed, so "My App" gives "MyApp". A blank version also becomes "unknown".
        /// </summary>
        public ErrataGardenHandler(string applicatioName, string version, Func<string> customData = null, string egAppName = null, DelegatingHandler delegatingHandler = null)
        {
            _applicatioName = applicatioName ?? "unknown";
            _safeApplicationName = egAppName ?? _applicatioName.Replace(" ", string.Empty);

            UserComment = _applicatioName + " crashed (no user description)";

            _customData = customData;
            _version = string.IsNullOrWhiteSpace(version) ? "unknown" : version;

            var httpClientHandler = new HttpClientHandler() { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate, };

            if (delegatingHandler == null)
            {
                _httpClient = new HttpClient(httpClientHandler);
            }
            else
            {
                var innerHandler = delegatingHandler;

                // Walks to the last DelegatingHandler in the supplied chain and gives it the
                // decompressing HttpClientHandler as its inner handler, so requests pass through
                // the caller's handlers before reaching the network.
                while (innerHandler.InnerHandler != null && innerHandler.InnerHandler is DelegatingHandler)
                {
                    innerHandler = innerHandler.InnerHandler as DelegatingHandler;
                }

                innerHandler.InnerHandler = httpClientHandler;

                _httpClient = new HttpClient(delegatingHandler);
            }
        }

        private string OSVersion
        {
            get
            {
                string osversion;

                string productName = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", @"ProductName");
                string releaseId = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", @"ReleaseId");

                // A product name that does not start with "Microsoft" gets that word prefixed, and
                // a release id is appended after a space. With no product name, the runtime's OS
                // version string is used.
                if (!string.IsNullOrEmpty(productName))
                    osversion = (!productName.StartsWith("Microsoft", StringComparison.Ordinal) ? "Microsoft" : string.Empty) + productName +
                                (!string.IsNullOrEmpty(releaseId) ? " " + releaseId : string.Empty);
                else
                    osversion = Environment.OSVersion.VersionString;

                return osversion;
            }
        }

        /// <summary>
        /// Gets or sets the user comment for the bug report.
        /// </summary>
        public string UserComment { get; protected set; }

        /// <summary>Handles the exception and post it to errata garden.</summary>
        /// <param name="exception">The exception to handle.</param>
        /// <param name="handlingInstanceId">The handling instance identifier.</param>
        /// <exception cref="System.AggregateException">Throws a AggregateException in case of an exception while sending to errata garden.</exception>
        public virtual Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            // A new random folder on each call keeps repeated reports from reusing an earlier zip
            // file.
            _errorReportFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            try
            {
                var strZipFile = BuildErrorReportInternal(exception);

                PostErrorReport(strZipFile);
            }
            catch (AggregateException)
            {
                // The blocking post surfaces its failures as AggregateException, which is passed
                // on to the caller. Any other failure is ignored, so the original exception is
                // still returned.
                throw;
            }
            catch
            {
            }

            if (_errorReportFolder != null && Directory.Exists(_errorReportFolder))
            {
                try
                {
                    // The recursive delete removes the zip and the folder; a failure here, such as
                    // a file still locked, is ignored.
                    Directory.Delete(_errorReportFolder, true);
                }
                catch
                {
                }
            }

            return exception;
        }

        protected virtual string BuildErrorlogTxt(Exception exception)
        {
            var sb = new StringBuilder(2048);

            sb.AppendFormat(@"{0} crashed because of the following reason:'{1}'", _safeApplicationName, exception.Message);
            sb.AppendLine();
            // Local time in invariant-culture format, so the log reads the same whatever the
            // machine's culture.
            sb.AppendFormat(@"Crash On: {0}", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine();
            sb.AppendLine(ExceptionFormatter.Format(exception));

            return sb.ToString();
        }

        protected virtual void BuildErrorReport(Exception exception, ZipArchive archive)
        {
            AddErrorLogToZip(archive, exception);

            AddUserProfileToZip(archive);
        }

        protected virtual string BuildUserProfileTxt()
        {
            var sbUserComment = new StringBuilder(1024);
            sbUserComment.AppendLine(@"Application = " + _applicatioName);
            sbUserComment.AppendLine(@"Built Version = " + _version);
            sbUserComment.AppendLine(@"OS Version = " + OSVersion);

            try
            {
                // The callback runs while the report is built. If it throws, the profile keeps the
                // three lines above and the report is still sent.
                var customData = _customData?.Invoke();

                if (!string.IsNullOrEmpty(customData))
                {
                    sbUserComment.AppendLine(@"Logging Data = " + Environment.NewLine + customData);
                }
            }
            catch
            {
            }

            return sbUserComment.ToString();
        }

        protected virtual void PostErrorReport(string strZipFile)
        {
            // The boundary is a fixed dash prefix plus the current tick count in hex. The closing
            // delimiter adds trailing dashes, as multipart requires.
            var szBoundary = @"---------------------------" + DateTime.Now.Ticks.ToString(@"x");
            var bndrdr = Encoding.ASCII.GetBytes("\r\n--" + szBoundary + "--\r\n");

            using (Stream memStream = new MemoryStream())
            {
                // The body is assembled by hand in this order: comment field, file boundary, file
                // part header, raw zip bytes, closing boundary. Each part's header ends with a
                // blank line before its data.
                var szPostData = string.Format("--" + szBoundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n", "comment", UserComment);
                var bytes = Encoding.UTF8.GetBytes(szPostData);

                memStream.Write(bytes, 0, bytes.Length);
                // The opening boundary line of the file part is written between the comment and
                // the file header.
                var fileBoundaryBytes = Encoding.ASCII.GetBytes("--" + szBoundary + "\r\n");
                memStream.Write(fileBoundaryBytes, 0, fileBoundaryBytes.Length);

                var szFileHeader = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/zip\r\n\r\n", CRASHREPORT_POSTVARIABLE, Path.GetFileName(strZipFile));
                var fileHeaderBytes = Encoding.UTF8.GetBytes(szFileHeader);

                memStream.Write(fileHeaderBytes, 0, fileHeaderBytes.Length);

                using (Stream fileStream = new FileStream(strZipFile, FileMode.Open, FileAccess.Read))
                {
                    fileStream.CopyTo(memStream);
                }

                //add post tail
                {
                    memStream.Write(bndrdr, 0, bndrdr.Length);
                }

                // Rewound so StreamContent reads the body from the start.
                memStream.Position = 0;

                HttpContent content = new StreamContent(memStream);
                var multiPartContent = new MultipartFormDataContent(szBoundary);
                // The default Content-Type is replaced without validation, so the boundary appears
                // exactly as written into the body, without quotes.
                multiPartContent.Headers.Remove(@"Content-Type");
                multiPartContent.Headers.TryAddWithoutValidation(@"Content-Type", @"multipart/form-data; boundary=" + szBoundary);
                multiPartContent.Add(content);

                // Task.Run with .Result blocks until the response arrives and wraps any send
                // failure in an AggregateException, which HandleException rethrows.
                _ = System.Threading.Tasks.Task.Run(() => _httpClient.PostAsync(POSTREPORT_URL, multiPartContent)).Result;
            }
        }

        private void AddErrorLogToZip(ZipArchive archive, Exception exception)
        {
            // Disposing the writer flushes the text into the entry. In Create mode the entry must
            // be closed before another entry is created.
            var archiveEntry = archive.CreateEntry(ERRORLOG_TXT);
            // ReSharper disable once AssignNullToNotNullAttribute
            // ReSharper disable once UseUsingDeclaration
            using (var writer = new StreamWriter(archiveEntry.Open()))
            {
                writer.Write(BuildErrorlogTxt(exception));
            }
        }

        private void AddUserProfileToZip(ZipArchive archive)
        {
            var archiveEntry = archive.CreateEntry(PROFILE_TXT);
            // ReSharper disable once AssignNullToNotNullAttribute
            // ReSharper disable once UseUsingDeclaration
            using (var writer = new StreamWriter(archiveEntry.Open()))
            {
                writer.Write(BuildUserProfileTxt());
            }
        }

        private string BuildErrorReportInternal(Exception exception)
        {
            Directory.CreateDirectory(_errorReportFolder);
            var zipFileName = Path.Combine(_errorReportFolder, CRASHREPORT_ZIP);

            // ReSharper disable once UseUsingDeclaration
            // ReSharper disable once AssignNullToNotNullAttribute
            using (var downloadStream = new FileStream(zipFileName, FileMode.OpenOrCreate))
            {
                // The archive must be disposed before returning, because the zip's central
                // directory is written on dispose and PostErrorReport reads the file afterwards.
                using (var downloadArchive = new ZipArchive(downloadStream, ZipArchiveMode.Create))
                {
                    BuildErrorReport(exception, downloadArchive);
                }
            }

            return zipFileName;
        }

        private string HKLM_GetString(string path, string key)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
                // A missing value yields null, which callers treat like empty. A non-string value
                // makes the cast throw, and the method returns empty.
                return rk == null ? string.Empty : (string)rk.GetValue(key);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
