// Stand-in for the vendor exchange layers ALDLExchangeSystem / ALDLXMLSystem (not served; outside code that can't
// be had): the shared GET helper with its stopwatch timeout, and the XML exchanger the web API client serializes
// position lists with. Only the members the web API client (WebApiClients/WebApiServiceClient.2.cs) calls.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace ALDLExchangeSystem.Utils
{
    /// <summary>GET requests on absolute addresses; each request is cancelled after StopWatchTimeout seconds.</summary>
    public static class HttpMethods
    {
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public static int DefaultStopwatchTimeout = 100;

        public static int StopWatchTimeout = DefaultStopwatchTimeout;

        public static async Task<HttpResponseMessage> GetAsync(string requestUri)
        {
            using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(StopWatchTimeout)))
            {
                return await client.GetAsync(requestUri, timeout.Token).ConfigureAwait(false);
            }
        }
    }
}

namespace ALDLExchangeSystem.Domain.Interface
{
    public interface IExchanger
    {
        string Serialize(object value);
    }
}

namespace ALDLXMLSystem
{
    /// <summary>Serializes through the first exchanger it was given.</summary>
    public class Exchanger
    {
        private readonly ALDLExchangeSystem.Domain.Interface.IExchanger[] exchangers;

        public Exchanger(ALDLExchangeSystem.Domain.Interface.IExchanger[] exchangers)
        {
            this.exchangers = exchangers;
        }

        public string Serialize(object value) => exchangers[0].Serialize(value);
    }

    /// <summary>XML text of a value in the given encoding.</summary>
    public class XmlExchanger : ALDLExchangeSystem.Domain.Interface.IExchanger
    {
        private readonly Encoding encoding;

        public XmlExchanger(Encoding encoding)
        {
            this.encoding = encoding;
        }

        public string Serialize(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(value.GetType()).Serialize(new StreamWriter(stream, encoding), value);
                return encoding.GetString(stream.ToArray());
            }
        }
    }
}
