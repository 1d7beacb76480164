/*
 * Adds HttpClient overloads that move a body through a stream while reporting progress. GetAsync
 * reads the headers first, then copies the body into the caller's stream through
 * StreamExtensions.CopyToAsync, using Content-Length as the expected size. PutAsync and PostAsync
 * wrap the upload stream in ProgressStreamContent so that progress is reported as the body is
 * sent.
 */
using System;
using System.Net.Http;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ZaltaVan.Connect.Service.External.HttpProgress
{
    /// <summary>
    /// Extends <see cref="HttpClient"/>.
    /// </summary>
    public static class HttpClientExtensions
    {
        public static async Task<HttpResponseMessage> GetAsync(this HttpClient client, string requestUri, Stream destination, IProgress<ICopyProgress>? progressReport = null, CancellationToken cancelToken = default(CancellationToken))
        {
            // ResponseHeadersRead returns once the headers arrive, so the body is streamed and
            // measured rather than buffered whole; a missing Content-Length becomes 0, meaning
            // unknown.
            var response = await client.GetAsync(requestUri, HttpCompletionOption.ResponseHeadersRead, cancelToken);
            var contentLength = response.Content.Headers.ContentLength.GetValueOrDefault();

            using (var download = await response.Content.ReadAsStreamAsync())
            {
                // Ignore progress reporting when no progress reporter was 
                // passed
                if (progressReport == null)
                {
                    // With no reporter, the call binds to Stream's own CopyToAsync(Stream,
                    // CancellationToken) instance method rather than to the extension.
                    await download.CopyToAsync(destination, cancelToken);
                }
                else
                {
                    // 16 KB chunks give one progress report per 16 KB written.
                    await download.CopyToAsync(destination, bufferSize: 16384, contentLength, progressReport, cancelToken);
                }

                // A seekable destination is rewound so the caller can read the download from the
                // start. The response is returned undisposed with its content already consumed,
                // and the caller owns it.
                if (destination.CanSeek)
                {
                    destination.Position = 0;
                }
            }

            return response;
        }

        public static async Task<HttpResponseMessage> PutAsync(this HttpClient client, string requestUri, Stream content, bool autoDisposeStream = false, IProgress<ICopyProgress>? progressReport = null, long expectedContentLength = 0, CancellationToken cancelToken = default(CancellationToken))
        {
            // The content wrapper is disposed when the request completes; autoDisposeStream is
            // handed to it to govern the source stream.
            using var httpContent = new ProgressStreamContent(content, progressReport, autoDisposeStream);

            return await client.PutAsync(requestUri, httpContent, cancelToken);
        }

        public static async Task<HttpResponseMessage> PostAsync(this HttpClient client, string requestUri, Stream content, bool autoDisposeStream = false, IProgress<ICopyProgress>? progressReport = null, long expectedContentLength = 0, CancellationToken cancelToken = default(CancellationToken))
        {
            using var httpContent = new ProgressStreamContent(content, progressReport, autoDisposeStream);

            return await client.PostAsync(requestUri, httpContent, cancelToken);
        }
    }
}
