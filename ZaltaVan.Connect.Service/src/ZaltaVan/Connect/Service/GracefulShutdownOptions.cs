namespace ZaltaVan.Connect.Service;

public class GracefulShutdownOptions
{
    /// <summary>
    /// Will request an graceful shutdown of all active ZaltaVan tunnels when the service is stopped.
    /// </summary>
    public bool GracefulShutdown { get; set; } = true;

    public int LastConnectionState { get; set; }
}
