/*
 * Works out where the application and its service keep their files, and reports a few facts about
 * the running process. Folder paths are rebuilt on every read from a data root, the entry
 * assembly's company and product attributes, and InternalName. So IsWindowsService, InternalName
 * and any SetAppdataFolderPath call only affect paths read after they are set. App paths follow
 * AppdataFolderPath, while Svc paths always sit under the machine-wide folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;

namespace ZaltaVan.Core.Native {
    public static class ApplicationEx {
        /// <summary>
        /// Both standard roots are read once, when the class is first used; only the choice between
        /// them is made later.
        /// </summary>
        private static readonly string _commonApplicationData;
        private static readonly string _localApplicationData;

        private static string _appdataFolderPath;

        static ApplicationEx() { 
            // Empty means no override, so AppdataFolderPath falls back to a standard root.
            _appdataFolderPath = string.Empty;
            _commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            _localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
        public static string AppName => Assembly.GetEntryAssembly()?.GetName().Name;

        /// <summary>
        /// True only when the current token holds the built-in Administrators role; the identity is
        /// disposed on return.
        /// </summary>
        public static bool IsCurrentProcessElevated() {
            using var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static Version AppVersion => Assembly.GetEntryAssembly()?.GetName().Version;

        public static string AppVersionString => AppVersion.ToString();

        public static string ProductName => Assembly.GetEntryAssembly()?.GetCustomAttributes(typeof(AssemblyProductAttribute)).OfType<AssemblyProductAttribute>().FirstOrDefault()?.Product;
        public static string CompanyName => Assembly.GetEntryAssembly()?.GetCustomAttributes(typeof(AssemblyCompanyAttribute)).OfType<AssemblyCompanyAttribute>().FirstOrDefault()?.Company;

        /// <summary>
        /// Builds root\Company\Product. Path.Combine throws when the entry assembly or either
        /// attribute is missing, because that part is then null.
        /// </summary>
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
                // Reads the attribute from this library's own assembly, not the entry assembly,
                // and gives null when it carries none.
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
                // An override wins; otherwise a service uses the machine-wide folder and any other
                // process the per-user one. Passing an empty override restores this default.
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

        /// <summary>
        /// Ignores AppdataFolderPath and IsWindowsService, so every process asking gets the same
        /// service folders.
        /// </summary>
        public static string SvcConfigFolderPath => Path.Combine(_commonApplicationData, CompanyName, Assembly.GetEntryAssembly()?
            .GetCustomAttributes(typeof(AssemblyProductAttribute))
            .OfType<AssemblyProductAttribute>()
            .FirstOrDefault()?.Product);

        public static string SvcProfilesFolderPath => Path.Combine(SvcConfigFolderPath, "Profiles");

        /// <summary>
        /// With InternalName empty, Path.Combine drops that part and logs go to Config\Logs; with
        /// "X" set, they go to Config\X\Logs.
        /// </summary>
        public static string SvcLogsFolderPath => Path.Combine(SvcConfigFolderPath, InternalName, "Logs");

        public static string SvcDumpFolderPath =>
            Path.Combine(SvcConfigFolderPath, "Dump");

        public static string SvcLicenseFolderPath =>
            Path.Combine(SvcConfigFolderPath, "License");

        public static string SvcUpdateFolderPath =>
            Path.Combine(SvcConfigFolderPath, "Update");

        public static bool BoostPriority
        {
            // True only for High; AboveNormal or RealTime read as false.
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
}
