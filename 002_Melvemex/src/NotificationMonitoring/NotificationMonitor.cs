using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace NotificationMonitoring
{
    /// <summary>
    /// The notification monitor the loader registers under key 1718: once started it asks the
    /// notification address every few minutes, in the user's language and with the sign-in token
    /// it was configured with, whether anything changed since the last modification it knows; a
    /// newer answer counts as a new notification. Every check reports its status.
    /// </summary>
    public partial class NotificationMonitor : INotificationMonitor
    {
        private readonly HttpClient httpClient;
        private readonly TimeSpan checkInterval;
        private readonly object stateLock = new object();
        private string address;
        private string webtoken;
        private DateTime lastModified;
        private DateTime lastChecked;
        private int notificationCount;
        private Timer timer;

        public NotificationMonitor(string appUrl, DateTime lastModified, ISignInBrowserHandler browserHandler, DelegatingHandler handler,
            string localization, string language, nint owner, int checkIntervalMinutes, int timeoutSeconds)
        {
            if (string.IsNullOrWhiteSpace(appUrl))
            {
                throw new ArgumentNullException(nameof(appUrl));
            }
            this.address = appUrl;
            this.lastModified = lastModified;
            this.browserHandler = browserHandler;
            this.owner = owner;
            this.checkInterval = TimeSpan.FromMinutes(checkIntervalMinutes);
            this.httpClient = handler == null ? new HttpClient() : new HttpClient(handler);
            this.httpClient.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
            if (!string.IsNullOrWhiteSpace(language))
            {
                this.httpClient.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(language));
            }
        }

        public event NotificationEventHandler NotificationsReceived;

        public event StatusEventHandler StatusChanged;

        public int GetNotificationCount() => notificationCount;

        public DateTime GetLastModified() => lastModified;

        public DateTime GetLastChecked() => lastChecked;

        /// <summary>Checks at once, then at every interval, until stopped.</summary>
        public void Start()
        {
            lock (stateLock)
            {
                timer?.Dispose();
                timer = new Timer(state => Check(), null, TimeSpan.Zero, checkInterval);
            }
        }

        public void Stop()
        {
            lock (stateLock)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        public void Close()
        {
            Stop();
            httpClient.Dispose();
        }

        /// <summary>Sets the sign-in token sent with each check and, when given, the address checked.</summary>
        public void Configure(string webtoken, string httpsUrl)
        {
            this.webtoken = webtoken;
            if (!string.IsNullOrWhiteSpace(httpsUrl))
            {
                this.address = httpsUrl;
            }
        }

        private void Check()
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, address);
                request.Headers.IfModifiedSince = lastModified;
                if (!string.IsNullOrEmpty(webtoken))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", webtoken);
                }
                using (HttpResponseMessage response = httpClient.SendAsync(request).GetAwaiter().GetResult())
                {
                    lastChecked = DateTime.Now;
                    DateTimeOffset? modified = response.Content?.Headers.LastModified;
                    if (response.StatusCode == HttpStatusCode.OK && modified.HasValue && modified.Value.UtcDateTime > lastModified.ToUniversalTime())
                    {
                        lastModified = modified.Value.LocalDateTime;
                        Interlocked.Increment(ref notificationCount);
                        NotificationsReceived?.Invoke(this, new NotificationEventArgs());
                    }
                }
            }
            catch (HttpRequestException)
            {
                lastChecked = DateTime.Now;
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                lastChecked = DateTime.Now;
            }
            StatusChanged?.Invoke(this, new StatusEventArgs());
        }
    }
}
