// Stand-in for the HTTP transport under Unity's WWW and UnityWebRequest: real HTTP through HttpClient on a worker thread; a loopback server's self-made certificate is accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class HttpResult
    {
        internal long code;
        internal string reason = "";
        internal string version = "1.1";
        internal readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal byte[] body = new byte[0];
        internal string networkError;
    }

    internal sealed class HttpCall
    {
        internal string method = "GET";
        internal string url;
        internal byte[] body;
        internal string contentType;
        internal readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        internal int timeoutSeconds;
        internal Func<byte[], bool> validateCertificate;
        internal Action<long> onLength;
        internal Func<byte[], int, bool> onData;      // null: the body is kept in HttpResult.body
        internal byte[] buffer;
        internal volatile float downloadProgress;
        internal volatile float uploadProgress;
        internal long downloadedBytes;
        internal readonly CancellationTokenSource cancel = new CancellationTokenSource();
    }

    internal static class StandInHttp
    {
        static readonly HttpRequestOptionsKey<HttpCall> CallKey = new HttpRequestOptionsKey<HttpCall>("standin.call");
        static HttpClient s_client;

        static HttpClient Client
        {
            get
            {
                if (s_client == null)
                {
                    HttpClientHandler h = new HttpClientHandler { AllowAutoRedirect = true, UseCookies = false };
                    h.ServerCertificateCustomValidationCallback = Validate;
                    s_client = new HttpClient(h) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
                }
                return s_client;
            }
        }

        static bool IsLoopback(Uri u)
        {
            return u != null && (u.Host == "127.0.0.1" || u.Host == "localhost" || u.Host == "[::1]" || u.Host == "::1");
        }

        static bool Validate(HttpRequestMessage req, X509Certificate2 cert, X509Chain chain, SslPolicyErrors errors)
        {
            HttpCall call;
            if (req.Options.TryGetValue(CallKey, out call) && call.validateCertificate != null)
                return call.validateCertificate(cert == null ? new byte[0] : cert.GetRawCertData());
            if (errors == SslPolicyErrors.None) return true;
            return IsLoopback(req.RequestUri);
        }

        internal static Task<HttpResult> Start(HttpCall call)
        {
            StandInPlayer.HttpStarted();
            return Task.Run(async () =>
            {
                try { return await Run(call).ConfigureAwait(false); }
                finally { StandInPlayer.HttpFinished(); }
            });
        }

        static async Task<HttpResult> Run(HttpCall call)
        {
            HttpResult result = new HttpResult();
            CancellationTokenSource cts = call.timeoutSeconds > 0
                ? CancellationTokenSource.CreateLinkedTokenSource(call.cancel.Token)
                : call.cancel;
            if (call.timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(call.timeoutSeconds));
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(call.method), call.url);
                req.Options.Set(CallKey, call);
                if (call.body != null)
                {
                    req.Content = new ByteArrayContent(call.body);
                    if (call.contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", call.contentType);
                }
                foreach (KeyValuePair<string, string> h in call.headers)
                {
                    if (string.Equals(h.Key, "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    if (h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        if (req.Content == null) continue;
                        req.Content.Headers.Remove(h.Key);
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    else
                    {
                        req.Headers.Remove(h.Key);
                        req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                using (HttpResponseMessage resp = await Client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cts.Token).ConfigureAwait(false))
                {
                    // Upload progress is not reported part-way: it stays where it was until the
                    // response headers arrive and then becomes 1, while Unity's rises as the body
                    // is sent.
                    call.uploadProgress = 1f;
                    result.code = (long)resp.StatusCode;
                    result.reason = resp.ReasonPhrase ?? "";
                    result.version = resp.Version.ToString(2);
                    foreach (var h in resp.Headers) result.headers[h.Key] = string.Join(", ", h.Value);
                    foreach (var h in resp.Content.Headers) result.headers[h.Key] = string.Join(", ", h.Value);
                    long length = resp.Content.Headers.ContentLength ?? -1;
                    if (length >= 0) call.onLength?.Invoke(length);
                    using (Stream s = await resp.Content.ReadAsStreamAsync(cts.Token).ConfigureAwait(false))
                    {
                        MemoryStream keep = call.onData == null ? new MemoryStream() : null;
                        byte[] buf = call.buffer ?? new byte[64 * 1024];
                        int n;
                        while ((n = await s.ReadAsync(buf, 0, buf.Length, cts.Token).ConfigureAwait(false)) > 0)
                        {
                            call.downloadedBytes += n;
                            if (keep != null) keep.Write(buf, 0, n);
                            else if (!call.onData(buf, n)) break;
                            if (length > 0) call.downloadProgress = Math.Min(1f, (float)call.downloadedBytes / length);
                        }
                        if (keep != null) result.body = keep.ToArray();
                    }
                    call.downloadProgress = 1f;
                }
            }
            catch (OperationCanceledException)
            {
                result.networkError = call.cancel.IsCancellationRequested ? "Request aborted" : "Request timeout";
            }
            catch (Exception e)
            {
                result.networkError = "Cannot connect to destination host (" + (e.InnerException ?? e).Message + ")";
            }
            finally
            {
                if (cts != call.cancel) cts.Dispose();
            }
            return result;
        }
    }
}
