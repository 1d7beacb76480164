/*
 * Checks whether Windows trusts a file's Authenticode signature by calling WinVerifyTrust with the
 * generic verify action on the file's path. The managed structs mirror the native WINTRUST layouts
 * field by field, so their order and types must not change. The file info is copied into unmanaged
 * memory for the call, and that block is freed afterwards whether the call returns or throws.
 */
using System;
using System.Runtime.InteropServices;

namespace ZaltaVan.Core.Native {
    public static class CertificateUtilities
    {

        #region Native interop
        /// <summary>
        /// Passed as the window handle so the check runs without any interactive UI.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 =
            new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");
        /// <summary>
        /// Together these ask for no UI and no revocation lookup, with the subject being a file
        /// named by path.
        /// </summary>
        private const int WTD_UI_NONE = 2;
        private const int WTD_REVOKE_NONE = 0;
        private const int WTD_CHOICE_FILE = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINTRUST_FILE_INFO
        {
            public int cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        private struct WINTRUST_DATA
        {
            public int cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public int dwUIChoice;
            public int fdwRevocationChecks;
            public int dwUnionChoice;
            public IntPtr pFile;
            public int dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public int dwProvFlags;
            public int dwUIContext;
            public IntPtr pSignatureSettings;
        }
        #endregion

        #region P/Invoke Imports

        [DllImport("Wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        private static extern int WinVerifyTrust(
            IntPtr hWnd,
            [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionId,
            ref WINTRUST_DATA pWinTrustData
        );

        [DllImport("Wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        private static extern int WinVerifyTrustEx(
            IntPtr hWnd,
            [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionId,
            ref WINTRUST_DATA pWinTrustData
        );

        #endregion

        private static long WinVerifyTrust(string filePath)
        {
            if (filePath == null) throw new ArgumentNullException(nameof(filePath));

            // hFile and pgKnownSubject stay zero, so Windows opens the file by its path and works
            // out the subject type itself.
            WINTRUST_FILE_INFO wintrust_file_info = new WINTRUST_FILE_INFO
            {
                cbStruct = Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)),
                pcwszFilePath = filePath
            };

            // dwStateAction is left zero, so no verification state is kept that would need
            // closing.
            WINTRUST_DATA wintrust_data = new WINTRUST_DATA
            {
                cbStruct = Marshal.SizeOf(typeof(WINTRUST_DATA)),
                dwUIChoice = WTD_UI_NONE,
                fdwRevocationChecks = WTD_REVOKE_NONE,
                dwUnionChoice = WTD_CHOICE_FILE,
                pFile = Marshal.AllocHGlobal(wintrust_file_info.cbStruct)
            };
            // fDeleteOld is false because the block was just allocated and holds nothing to
            // release.
            Marshal.StructureToPtr(wintrust_file_info, wintrust_data.pFile, false);

            long ret;
            try
            {
                ret = WinVerifyTrust(INVALID_HANDLE_VALUE, WINTRUST_ACTION_GENERIC_VERIFY_V2, ref wintrust_data);
            }
            finally
            {
                Marshal.FreeHGlobal(wintrust_data.pFile);
            }

            return ret;
        }

        public static bool IsFileSigned(string filePath)
        {
            // Zero is the only success; any error code, for an unsigned or altered file among
            // others, gives false.
            return WinVerifyTrust(filePath) == 0L;
        }
    }
}
