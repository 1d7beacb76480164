using ZaltaVan.Core.Native;

namespace ZaltaVan.Connect.Service;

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
