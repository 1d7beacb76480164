/*
 * Holds a snapshot of one copy step, built by the stream copy loop and passed to progress
 * reporters. PercentComplete is a fraction, not a percentage: 4096 of 16384 bytes gives 0.25. It
 * is 0 when the expected size is 0 or negative.
 */
using System;

namespace ZaltaVan.Connect.Service.External.HttpProgress
{
    public class CopyProgress(TimeSpan totalTransferTime, long bytesPerSecond, long bytesTotal, long expectedBytes) : ICopyProgress
    {
        public TimeSpan TransferTime { get; private set; } = totalTransferTime;
        public long BytesPerSecond { get; private set; } = bytesPerSecond;
        public long BytesTransferred { get; private set; } = bytesTotal;
        public long ExpectedBytes { get; private set; } = expectedBytes;

        public double PercentComplete => ExpectedBytes > 0 ? (double)BytesTransferred / ExpectedBytes : 0;
    }
}
