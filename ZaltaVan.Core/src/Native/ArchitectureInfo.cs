/*
 * Names the CPU architecture of the operating system. A 32-bit OS gives x86; otherwise the result
 * is ARM64 or x64, depending on the native machine that IsWow64Process2 reports.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ZaltaVan.Core.Native {
    public static class ArchitectureInfo
    {
        public static bool IsArm64()
        {
            // The Windows machine type for ARM64, compared against the native machine the call
            // fills in.
            const ushort IMAGE_FILE_MACHINE_ARM64 = 0xAA64;
            try
            {
                if (Environment.OSVersion.Version.Major < 10)
                {
                    // В старых системах нет такого метода, поэтому считаем, что ISA == x86/x64
                    return false;
                }

                var handle = Process.GetCurrentProcess().Handle;

                IsWow64Process2(handle, out _, out var nativeMachine);

                return nativeMachine == IMAGE_FILE_MACHINE_ARM64;
            }
            catch (Exception)
            {
                // Если нет метода — это точно x86/x64
            }

            return false;
        }

        public static string GetCurrentArch()
        {
            // A 64-bit OS reporting 0xAA64 gives "ARM64", any other 64-bit OS "x64".
            return Environment.Is64BitOperatingSystem ? IsArm64() ? "ARM64" : "x64" : "x86";
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process2(IntPtr process,
            out ushort processMachine, out ushort nativeMachine);
    }
}
