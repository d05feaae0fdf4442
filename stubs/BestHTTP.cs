// Stand-in for BestHTTP (the Unity HTTP client): requests done for real through System.Net.Http on a
// worker task; every callback (Processing fragments, OnProgress, the end) reaches the frame thread
// through EngineLoop.Post.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }

    public enum HTTPRequestStates { Initial, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest
    {
        readonly Uri uri;
        readonly HTTPMethods method;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly CancellationTokenSource abort = new CancellationTokenSource();
        HTTPResponse response;
        bool ended;

        public OnRequestFinishedDelegate Callback;
        public Action<HTTPRequest, int, int> OnProgress;
        public HTTPRequestStates State { get; private set; }
        public Exception Exception { get; private set; }
        public TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20), Timeout = TimeSpan.FromSeconds(60);
        public bool DisableCache, IsKeepAlive = true, UseStreaming, EnableTimoutForStreaming;
        public int StreamFragmentSize = 4 * 1024;

        public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get) { }

        public HTTPRequest(Uri uri, HTTPMethods method) { this.uri = uri; this.method = method; }

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri) { Callback = callback; }

        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));

        public void SetHeader(string name, string value) => headers[name] = value;

        public void SetRangeHeader(int firstBytePos) => headers["Range"] = "bytes=" + firstBytePos + "-";

        /// <summary>
        /// In this stub Send returns nothing; BestHTTP's Send returns the request itself, so calls
        /// can be chained.
        /// </summary>
        public void Send()
        {
            State = HTTPRequestStates.Processing;
            Task.Run(Run);
        }

        /// <summary>Stops the request; its callback comes once more, with Aborted, unless it had ended.</summary>
        public void Abort()
        {
            if (ended || abort.IsCancellationRequested) return;
            abort.Cancel();
            Deliver(HTTPRequestStates.Aborted, true);
        }

        /// <summary>Queues a callback for the frame thread; nothing more is delivered once the request has ended.</summary>
        void Deliver(HTTPRequestStates state, bool end) => EngineLoop.Post(() =>
        {
            if (ended) return;
            ended = end;
            State = state;
            Callback?.Invoke(this, response);
        });

        async Task Run()
        {
            using var timeout = new CancellationTokenSource();
            if (!UseStreaming || EnableTimoutForStreaming) timeout.CancelAfter(Timeout);
            using var cancel = CancellationTokenSource.CreateLinkedTokenSource(abort.Token, timeout.Token);
            try
            {
                // Cookies are neither sent nor kept in this stub, unlike BestHTTP, whose cookie
                // handling is on by default.
                using var client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = ConnectTimeout, UseCookies = false }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
                var message = new HttpRequestMessage(method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, uri);
                if (fields.Count > 0) message.Content = new FormUrlEncodedContent(fields);
                foreach (var h in headers) message.Headers.TryAddWithoutValidation(h.Key, h.Value);
                message.Headers.ConnectionClose = !IsKeepAlive;
                // In this stub DisableCache only asks the server not to cache, and there is no
                // local response cache; in BestHTTP it stops the request from using the library's
                // own cache.
                if (DisableCache) message.Headers.TryAddWithoutValidation("Cache-Control", "no-cache");
                using var reply = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, cancel.Token);
                response = new HTTPResponse((int)reply.StatusCode, reply.ReasonPhrase);
                var body = await reply.Content.ReadAsStreamAsync(cancel.Token);
                int total = (int)(reply.Content.Headers.ContentLength ?? -1), got = 0, n;
                var buffer = new byte[64 * 1024];
                var data = new MemoryStream();
                while ((n = await body.ReadAsync(buffer, cancel.Token)) > 0)
                {
                    data.Write(buffer, 0, n);
                    got += n;
                    if (UseStreaming && data.Length >= StreamFragmentSize)
                    {
                        response.AddFragment(data.ToArray());
                        data.SetLength(0);
                        Deliver(HTTPRequestStates.Processing, false);
                    }
                    int now = got;
                    EngineLoop.Post(() => { if (!ended) OnProgress?.Invoke(this, now, total); });
                }
                if (UseStreaming)
                {
                    if (data.Length > 0) response.AddFragment(data.ToArray());
                    response.IsStreamingFinished = true;
                }
                else response.Data = data.ToArray();
                Deliver(HTTPRequestStates.Finished, true);
            }
            catch (Exception e)
            {
                if (abort.IsCancellationRequested) return;
                Exception = e;
                Deliver(timeout.IsCancellationRequested ? HTTPRequestStates.TimedOut : e is OperationCanceledException ? HTTPRequestStates.ConnectionTimedOut : HTTPRequestStates.Error, true);
            }
        }
    }

    public class HTTPResponse
    {
        readonly List<byte[]> fragments = new List<byte[]>();
        internal byte[] Data = Array.Empty<byte>();

        internal HTTPResponse(int status, string message) { StatusCode = status; Message = message; }

        public int StatusCode { get; }
        public string Message { get; }
        public bool IsSuccess => StatusCode >= 200 && StatusCode < 300 || StatusCode == 304;
        public bool IsStreamingFinished { get; internal set; }
        public string DataAsText => Encoding.UTF8.GetString(Data);

        internal void AddFragment(byte[] fragment) { lock (fragments) fragments.Add(fragment); }

        /// <summary>The fragments received since the last call, or null when there are none.</summary>
        public List<byte[]> GetStreamedFragments()
        {
            lock (fragments)
            {
                if (fragments.Count == 0) return null;
                var taken = new List<byte[]>(fragments);
                fragments.Clear();
                return taken;
            }
        }
    }
}
