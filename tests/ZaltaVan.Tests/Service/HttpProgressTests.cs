/*
 * Checks the HttpClient progress extensions against a local HttpListener: a GET copies the
 * response body into a stream, and PUT and POST send a stream, with progress collected into a list
 * through BasicProgress. ServeOnceAsync answers one request, returning the method and the body it
 * received, and sends the fixed 100,000 random bytes back only for GET.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using Xunit;
using ZaltaVan.Connect.Service.Extensions;
using ZaltaVan.Connect.Service.External.HttpProgress;

namespace ZaltaVan.Tests.Service
{
    public sealed class HttpProgressTests : IDisposable
    {
        private static readonly byte[] Body = RandomNumberGenerator.GetBytes(100_000);
        private readonly HttpListener _listener = new();
        private readonly HttpClient _client = new();
        private readonly List<ICopyProgress> _reports = new();
        private readonly IProgress<ICopyProgress> _progress;
        private readonly string _url;

        public HttpProgressTests()
        {
            // A TcpListener on port 0 is given a free port by the system; it is stopped so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            _listener.Prefixes.Add(_url);
            _listener.Start();
            // BasicProgress reports on the copying thread.
            _progress = new BasicProgress<ICopyProgress>(_reports.Add);
        }

        public void Dispose()
        {
            _client.Dispose();
            _listener.Close();
        }

        /// <summary>
        /// The request body is read in full before answering; a GET then gets Body with its length
        /// set first.
        /// </summary>
        private async Task<(string Method, byte[] Body)> ServeOnceAsync()
        {
            var context = await _listener.GetContextAsync();
            var received = new MemoryStream();
            await context.Request.InputStream.CopyToAsync(received);
            if (context.Request.HttpMethod == "GET")
            {
                context.Response.ContentLength64 = Body.Length;
                await context.Response.OutputStream.WriteAsync(Body);
            }
            context.Response.Close();
            return (context.Request.HttpMethod, received.ToArray());
        }

        [Fact]
        public async Task GetCopiesTheBodyIntoTheStreamAndReportsProgressToTheEnd()
        {
            // Started without awaiting so the listener waits while the client sends; awaited
            // afterwards so a server-side exception fails the test.
            var served = ServeOnceAsync();
            var destination = new MemoryStream();

            using var response = await _client.GetAsync(_url, destination, _progress);
            await served;

            Assert.Equal(Body, destination.ToArray());
            // PercentComplete is a fraction, so the last report must be exactly 1.0.
            Assert.Equal(1.0, _reports[^1].PercentComplete);
            // The first chunk's rate cannot be below its bytes over the whole elapsed time.
            var first = _reports[0];
            // For example, 65,536 bytes after 0.5 s must report at least 65,536 / 0.5 / 2 = 65,536
            // B/s.
            Assert.True(first.BytesPerSecond >= first.BytesTransferred / first.TransferTime.TotalSeconds / 2, $"{first.BytesPerSecond} B/s for {first.BytesTransferred} B in {first.TransferTime}");
        }

        [Theory]
        [InlineData("PUT")]
        [InlineData("POST")]
        public async Task UploadReportsTheBytesSentAndTheServerGetsTheWholeBody(string method)
        {
            var served = ServeOnceAsync();
            var content = new MemoryStream(Body);

            using var response = method == "PUT"
                ? await _client.PutAsync(_url, content, progressReport: _progress)
                : await _client.PostAsync(_url, content, progressReport: _progress);

            // The server sees the method asked for and every byte of the stream.
            var (receivedMethod, received) = await served;
            Assert.Equal(method, receivedMethod);
            Assert.Equal(Body, received);
            // The final report counts every byte sent, 100,000 here.
            Assert.Equal(Body.Length, _reports[^1].BytesTransferred);
        }
    }
}
