/*
 * Classifies the error codes the tunnel library reports.
 */
using ZaltaVan.Core.WgBoosterDll;

namespace ZaltaVan.Connect.Service;

public static class ZaltaVanError
{
    /// <summary>
    /// True for the codes the library gives when the configuration it was handed can't be used:
    /// retrying with the same profile can't succeed.
    /// </summary>
    public static bool IsTerminalConfigurationError(int error)
    {
        return Enum.IsDefined((WgbConfigurationError)error);
    }
}
