// Stand-in for the game engine's web requests: a real, synchronous HTTP request. The setting
// GAME_SERVER (for example http://127.0.0.1:8087/) sends every request to that scheme, host and
// port, keeping the path, as a hosts entry would.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly string url;
        private readonly WWWForm form;
        private HttpRequestMessage message;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        /// <summary>Success, or how the request failed: no answer (ConnectionError) or an HTTP error status (ProtocolError).</summary>
        public Result result { get; private set; } = Result.InProgress;

        private UnityWebRequest(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, formData);
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, null);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            message = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, Target(url));
            if (form != null) message.Content = new FormUrlEncodedContent(form.fields);
            try
            {
                using HttpResponseMessage response = client.Send(message);
                downloadHandler.text = response.IsSuccessStatusCode ? response.Content.ReadAsStringAsync().Result : "";
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
            {
                Console.Error.WriteLine($"{url}: {e.Message}");
                downloadHandler.text = "";
                result = Result.ConnectionError;
            }
            return new UnityWebRequestAsyncOperation();
        }

        /// <summary>Releases the request and the form it sent.</summary>
        public void Dispose() => message?.Dispose();

        private static Uri Target(string url)
        {
            var uri = new UriBuilder(url);
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (!string.IsNullOrEmpty(server))
            {
                var to = new Uri(server);
                uri.Scheme = to.Scheme;
                uri.Host = to.Host;
                uri.Port = to.Port;
            }
            return uri.Uri;
        }
    }
}
