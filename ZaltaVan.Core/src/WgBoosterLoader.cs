using System.Runtime.InteropServices;

namespace ZaltaVan.Core
{
    /// <summary>
    /// Loads the native tunnel library from beside this assembly; a missing library throws
    /// DllNotFoundException.
    /// </summary>
    public class WgBoosterLoader
    {
        public WgBoosterLoader()
        {
            NativeLibrary.Load("wgbooster", typeof(WgBoosterLoader).Assembly, DllImportSearchPath.AssemblyDirectory);
        }
    }
}
