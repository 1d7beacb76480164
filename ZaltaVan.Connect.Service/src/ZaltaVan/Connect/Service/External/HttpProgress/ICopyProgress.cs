/*
 * Read-only progress figures for a byte transfer: counts, rate, percentage and elapsed time.
 */
namespace ZaltaVan.Connect.Service.External.HttpProgress;

public interface ICopyProgress
{
    long BytesPerSecond { get; }

    long BytesTransferred { get; }

    long ExpectedBytes { get; }

    double PercentComplete { get; }

    TimeSpan TransferTime { get; }
}
