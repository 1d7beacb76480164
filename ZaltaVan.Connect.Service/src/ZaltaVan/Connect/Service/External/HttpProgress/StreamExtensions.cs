/*
 * Copies one stream into another in buffer-sized chunks. After each chunk is written, it reports a
 * CopyProgress with the total elapsed time, the rate of that chunk, the running byte total and the
 * expected size. HttpClientExtensions.GetAsync uses it for downloads that have a progress
 * reporter. The copy ends when the source is exhausted or the token is cancelled.
 */
using System;
using System.Net.Http;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace ZaltaVan.Connect.Service.External.HttpProgress
{
    static public class StreamExtensions
    {
        /// <summary>
        /// Copy Stream to Destination Stream With IProgressReport, CancelToken
        /// </summary>
        /// <param name="source">Source Stream</param>
        /// <param name="destination">Destination Stream</param>
        /// <param name="bufferSize">Buffer Size</param>
        /// <param name="expectedTotalBytes">expectedTotalBytes</param>
        /// <param name="progressReport">IProgressReport</param>
        /// <param name="cancelToken">CancelToken</param>
        static public async Task CopyToAsync(this Stream source, Stream destination, int bufferSize = 0x8000, long expectedTotalBytes = 0, IProgress<ICopyProgress>? progressReport = null, CancellationToken cancelToken = default(CancellationToken))
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (!source.CanRead) throw new ArgumentException("Source stream must be readable.", nameof(source));
            if (destination == null) throw new ArgumentNullException(nameof(destination));
            if (!destination.CanWrite) throw new ArgumentException("Destination stream must be writable.", nameof(destination));
            if (bufferSize < 0) throw new ArgumentOutOfRangeException(nameof(bufferSize));

            // An expected size of 0 means unknown. For a seekable source it is filled in from
            // Length; otherwise it stays 0, so PercentComplete reports 0 throughout.
            expectedTotalBytes = (expectedTotalBytes == 0 && source.CanSeek) ? source.Length : expectedTotalBytes;

            var buffer = new Byte[bufferSize];
            Int64 totalBytesRead = 0;
            Int32 bytesRead;

            var totalTime = new Stopwatch();
            // totalTime measures the whole copy, and singleTime measures only the latest
            // read-write cycle, which gives the per-chunk rate.
            var singleTime = new Stopwatch();
            totalTime.Start();
            singleTime.Start();

            while ((bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancelToken).ConfigureAwait(false)) != 0)
            {
                await destination.WriteAsync(buffer, 0, bytesRead, cancelToken).ConfigureAwait(false);
                totalBytesRead += bytesRead;

                // The divisor has a floor of 1, so a very fast chunk cannot divide by zero.
                // Example: 16384 * 10,000,000 / 5,000,000 = 32768 bytes per second.
                var singleTicksElapsed = Math.Max(1, singleTime.ElapsedTicks);
                progressReport?.Report(new CopyProgress(totalTime.Elapsed, bytesRead * Stopwatch.Frequency / singleTicksElapsed, totalBytesRead, expectedTotalBytes));
                // The restart comes after the report so the next chunk's time excludes the
                // reporting call.
                singleTime.Restart();

                // This check follows the report, so the last written chunk is still reported;
                // ReadAsync and WriteAsync also observe the token and may throw instead.
                if (cancelToken.IsCancellationRequested) break;
            }
        }
    }
}
