/*
 * Stand-in for the vendored ProgressStreamContent helper of External/HttpProgress, which the code
 * at hand lacks. An HttpContent that sends a stream as the request body through
 * StreamExtensions.CopyToAsync, so each chunk sent is reported to the ICopyProgress reporter.
 * The length is known for a seekable stream; the stream is disposed with the content only when
 * autoDisposeStream is set.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ZaltaVan.Connect.Service.External.HttpProgress
{
    public class ProgressStreamContent(Stream content, IProgress<ICopyProgress>? progressReport, bool autoDisposeStream) : HttpContent
    {
        protected override Task SerializeToStreamAsync(Stream stream, TransportContext? context)
            => SerializeToStreamAsync(stream, context, CancellationToken.None);

        protected override Task SerializeToStreamAsync(Stream stream, TransportContext? context, CancellationToken cancellationToken)
            => StreamExtensions.CopyToAsync(content, stream, progressReport: progressReport, cancelToken: cancellationToken);

        protected override bool TryComputeLength(out long length)
        {
            length = content.CanSeek ? content.Length - content.Position : -1;
            return content.CanSeek;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && autoDisposeStream)
            {
                content.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
