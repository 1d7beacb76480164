/*
 * A named system mutex that lets only one connection loop at a time bring a tunnel up. The
 * service creates it at startup; each connection loop opens it, acquires it before its first
 * attempt and releases it on exit, on the same thread, as a mutex requires.
 */
namespace ZaltaVan.Connect.Service;

public sealed class ConnectionMutex : IDisposable
{
    private const string MutexName = @"Global\ZaltaVanConnectionMutex";

    /// <summary>
    /// How long Acquire waits; the connection loop retries when it fails.
    /// </summary>
    private static readonly TimeSpan AcquireTimeout = TimeSpan.FromMilliseconds(200);

    private Mutex _mutex;

    public void CreateMutex()
    {
        _mutex = new Mutex(false, MutexName);
    }

    public void OpenMutex()
    {
        _mutex = Mutex.OpenExisting(MutexName);
    }

    /// <summary>
    /// False when another holder kept the mutex for the whole timeout; throws
    /// AbandonedMutexException when a holder ended without releasing it (the mutex is then owned).
    /// </summary>
    public bool Acquire()
    {
        return _mutex.WaitOne(AcquireTimeout);
    }

    public void Release()
    {
        _mutex.ReleaseMutex();
    }

    public void Dispose()
    {
        _mutex?.Dispose();
    }
}
