using ZaltaVan.Core.Native;

namespace ZaltaVan.Connect.Service;

public class GracefulShutdownOptions
{
    /// <summary>
    /// Will request an graceful shutdown of all active ZaltaVan tunnels when the service is stopped.
    /// </summary>
    public bool GracefulShutdown { get; set; } = true;

    public int LastConnectionState { get; set; }
}

/// <summary>
/// Module initializer to install Win7 CoreCLR fixes for .NET 8+.
/// </summary>
internal static class Win7CoreClrFixInitializer
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
        Win7CoreClrFix.Install();
    }
}
