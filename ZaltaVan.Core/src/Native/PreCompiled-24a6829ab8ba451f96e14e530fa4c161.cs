using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Numerics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Claims;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using Sentry;
using ZaltaVan.Core.Native;

namespace ZaltaVan.Core.Native {
    public static class ApplicationEx {
        private static readonly string _commonApplicationData;
        private static readonly string _localApplicationData;

        private static string _appdataFolderPath;

        static ApplicationEx() { 
            _appdataFolderPath = string.Empty;
            _commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            _localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
        public static string AppName => Assembly.GetEntryAssembly()?.GetName().Name;

        public static bool IsCurrentProcessElevated() {
            using var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static Version AppVersion => Assembly.GetEntryAssembly()?.GetName().Version;

        public static string AppVersionString => AppVersion.ToString();

        public static string ProductName => Assembly.GetEntryAssembly()?.GetCustomAttributes(typeof(AssemblyProductAttribute)).OfType<AssemblyProductAttribute>().FirstOrDefault()?.Product;
        public static string CompanyName => Assembly.GetEntryAssembly()?.GetCustomAttributes(typeof(AssemblyCompanyAttribute)).OfType<AssemblyCompanyAttribute>().FirstOrDefault()?.Company;

        public static string AppConfigFolderPath => Path.Combine(AppdataFolderPath, CompanyName, Assembly.GetEntryAssembly()?
            .GetCustomAttributes(typeof(AssemblyProductAttribute))
            .OfType<AssemblyProductAttribute>()
            .FirstOrDefault()?.Product);

        public static string AppProfilesFolderPath => Path.Combine(AppConfigFolderPath, "Profiles");

        public static string AppLogsFolderPath => Path.Combine(AppConfigFolderPath, "Logs");

        public static string AppDumpFolderPath =>
            Path.Combine(AppConfigFolderPath, "Dump");

        public static string AppLicenseFolderPath =>
            Path.Combine(AppConfigFolderPath, "License");

        public static string AppFeedbackFolderPath =>
            Path.Combine(AppConfigFolderPath, "Feedback");
        public static string AppUpdateFolderPath =>
            Path.Combine(AppConfigFolderPath, "Update");

        public static void SetAppdataFolderPath(string strAppdataFolderPath)
        {
            AppdataFolderPath = strAppdataFolderPath;
        }

        public static DateTime? AppBuildDateTime
        {
            get
            {
                return (Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                    typeof(BuildTools.BuildDateTimeAttribute)) as BuildTools.BuildDateTimeAttribute)?.Built;
            }
        }

        public static bool IsWindowsService { get; set; } = false;

        public static string InternalName { get; set; } = string.Empty;
        
        public static string AppdataFolderPath
        {
            get
            {
                if (!string.IsNullOrEmpty(_appdataFolderPath))
                    return _appdataFolderPath;
                else
                    return IsWindowsService ? _commonApplicationData : _localApplicationData;
            }
            private set => _appdataFolderPath = value;
        }

        public static string AppFullPath
        {
            get
            {
                return Environment.ProcessPath;
            }
        }

        public static string SvcConfigFolderPath => Path.Combine(_commonApplicationData, CompanyName, Assembly.GetEntryAssembly()?
            .GetCustomAttributes(typeof(AssemblyProductAttribute))
            .OfType<AssemblyProductAttribute>()
            .FirstOrDefault()?.Product);

        public static string SvcProfilesFolderPath => Path.Combine(SvcConfigFolderPath, "Profiles");

        public static string SvcLogsFolderPath => Path.Combine(SvcConfigFolderPath, InternalName, "Logs");

        public static string SvcDumpFolderPath =>
            Path.Combine(SvcConfigFolderPath, "Dump");

        public static string SvcLicenseFolderPath =>
            Path.Combine(SvcConfigFolderPath, "License");

        public static string SvcUpdateFolderPath =>
            Path.Combine(SvcConfigFolderPath, "Update");

        public static bool BoostPriority
        {
            get => Process.GetCurrentProcess().PriorityClass == ProcessPriorityClass.High;
            set
            {
                try
                {
                    Process.GetCurrentProcess().PriorityClass = value 
                        ? ProcessPriorityClass.High
                        : ProcessPriorityClass.Normal;
                }
                catch (Exception)
                {
                    // skip
                }
            }
        }

    }

    public static class ArchitectureInfo
    {
        public static bool IsArm64()
        {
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
            return Environment.Is64BitOperatingSystem ? IsArm64() ? "ARM64" : "x64" : "x86";
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process2(IntPtr process,
            out ushort processMachine, out ushort nativeMachine);
    }

    public static class Base36
    {
        public static BigInteger FromBase36(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                throw new ArgumentException("Input is null or empty");

            input = input.Trim().ToUpperInvariant();

            return input.Aggregate(
                BigInteger.Zero,
                (current, c) =>
                {
                    int value = c switch
                    {
                        >= '0' and <= '9' => c - '0',
                        >= 'A' and <= 'Z' => c - 'A' + 10,
                        _ => throw new ArgumentException($"Invalid base36 character: {c}")
                    };

                    return current * 36 + value;
                });
        }
    }

    public static class CertificateUtilities
    {

        #region Native interop
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 =
            new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");
        private const int WTD_UI_NONE = 2;
        private const int WTD_REVOKE_NONE = 0000;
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

            WINTRUST_FILE_INFO wintrust_file_info = new WINTRUST_FILE_INFO
            {
                cbStruct = Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)),
                pcwszFilePath = filePath
            };

            WINTRUST_DATA wintrust_data = new WINTRUST_DATA
            {
                cbStruct = Marshal.SizeOf(typeof(WINTRUST_DATA)),
                dwUIChoice = WTD_UI_NONE,
                fdwRevocationChecks = WTD_REVOKE_NONE,
                dwUnionChoice = WTD_CHOICE_FILE,
                pFile = Marshal.AllocHGlobal(wintrust_file_info.cbStruct)
            };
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
            var x = WinVerifyTrust(filePath);
            return x == 0L;
        }
    }
}
