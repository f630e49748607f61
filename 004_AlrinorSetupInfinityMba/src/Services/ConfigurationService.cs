/*
 * Keeps the setup UI's folder settings and install action in one service. The folder paths are
 * stored in engine variables, so the engine and every view model read the same values, and each
 * write raises PropertyChanged. OnDetectComplete fills them in a fixed order. It first picks the
 * install folder from the INSTALLPATH argument or from registry-backed engine variables. It then
 * reads the three data folders from Infinity.exe.config in that folder, falling back to
 * per-machine, per-user and documents defaults. The ForAppConfig getters turn a folder that equals
 * its default back into null.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.Tools;

namespace Alrinor.Setup.Infinity.Mba.Services
{
    class ConfigurationService : IConfigurationService, INotifyPropertyChanged
    {
        /// <summary>
        /// Optional dependency. Every use either goes through ?. or sits in the branch where
        /// RequestedInstallPath is non-blank, so a null parser simply means no command-line
        /// overrides.
        /// </summary>
        private readonly ICommandLineParser commandLineParser;
        /// <summary>
        /// Required: the constructor throws ArgumentNullException when it is null, because every
        /// folder property reads and writes through it.
        /// </summary>
        private readonly IEngine engine;

        /// <summary>
        /// Only this value lives in a field instead of an engine variable. It starts as the enum's
        /// default until a view or caller sets it.
        /// </summary>
        private InstallerActionType installerActionType;

        public ConfigurationService(IEngine engine, ICommandLineParser commandLineParser)
        {
            this.commandLineParser = commandLineParser;
            this.engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string InfinityCommonApplicationDataFolder
        {
            // FormatStringVariable expands any variable references in the stored value, so a read
            // can differ from the exact string last set.
            get { return engine.FormatStringVariable("InfinityCommonApplicationDataFolder"); }

            set
            {
                engine.SetVariable("InfinityCommonApplicationDataFolder", value);
                OnPropertyChanged(nameof(InfinityCommonApplicationDataFolder));
            }
        }

        /// <summary>
        /// Null when the folder matches the default under the machine-wide application data root,
        /// otherwise the chosen path. Callers can use the null to tell a default folder from a
        /// custom one.
        /// </summary>
        public string InfinityCommonApplicationDataFolderForAppConfig
        {
            get
            {
                // Example: a folder of "C:\ProgramData\Alrinor Software\Infinity\" and a default
                // of "c:\programdata\alrinor software\infinity" compare equal after lowercasing
                // and trimming, so the getter returns null.
                if (AreNormalizedPathsEqual(InfinityCommonApplicationDataFolder, GetDefaultInfinityCommonApplicationDataFolder()))
                {
                    return null;
                }

                return InfinityCommonApplicationDataFolder;
            }
        }

        public string InfinityInstallFolder
        {
            get { return engine.FormatStringVariable("InfinityInstallFolder"); }

            set
            {
                engine.SetVariable("InfinityInstallFolder", value);
                OnPropertyChanged(nameof(InfinityInstallFolder));
            }
        }

        public string InfinityLocalApplicationDataFolder
        {
            get { return engine.FormatStringVariable("InfinityLocalApplicationDataFolder"); }

            set
            {
                engine.SetVariable("InfinityLocalApplicationDataFolder", value);
                OnPropertyChanged(nameof(InfinityLocalApplicationDataFolder));
            }
        }

        /// <summary>
        /// Same rule as the common data folder, but compared against the per-user local application
        /// data default.
        /// </summary>
        public string InfinityLocalApplicationDataFolderForAppConfig
        {
            get
            {
                if (AreNormalizedPathsEqual(InfinityLocalApplicationDataFolder, GetDefaultInfinityLocalApplicationDataFolder()))
                {
                    return null;
                }

                return InfinityLocalApplicationDataFolder;
            }
        }

        public InstallerActionType InstallerActionType
        {
            get { return installerActionType; }

            set
            {
                installerActionType = value;
                OnPropertyChanged(nameof(InstallerActionType));
            }
        }

        public string AlrinorDocumentsRootFolder
        {
            get { return engine.FormatStringVariable("AlrinorDocumentsRootFolder"); }

            set
            {
                engine.SetVariable("AlrinorDocumentsRootFolder", value);
                OnPropertyChanged(nameof(AlrinorDocumentsRootFolder));
            }
        }


        /// <summary>
        /// Same rule again, compared against the Alrinor Software folder under the user's Personal
        /// folder.
        /// </summary>
        public string AlrinorDocumentsRootFolderForAppConfig
        {
            get
            {
                if (AreNormalizedPathsEqual(AlrinorDocumentsRootFolder, GetDefaultAlrinorDocumentsRootFolder()))
                {
                    return null;
                }

                return AlrinorDocumentsRootFolder;
            }
        }

        public bool RestartAfterInstallation
        {
            // False when no parser was supplied.
            get { return commandLineParser?.RequestedRestartAfterInstallation ?? false; }
        }

        /// <summary>
        /// Runs the whole folder setup. The folder properties hold only the engine's initial values
        /// until this is called.
        /// </summary>
        public void OnDetectComplete()
        {
            InitializeInstallationTargetFolders();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Both arguments must be absolute paths, because the Uri constructor throws on null or
        /// relative input. Each path is lowercased and loses one or more trailing directory
        /// separators before an ordinal comparison, so the comparison ignores case and trailing
        /// backslashes.
        /// </summary>
        private static bool AreNormalizedPathsEqual(string path1, string path2)
        {
            var localPath1 = new Uri(path1).LocalPath.ToLowerInvariant().TrimEnd(Path.DirectorySeparatorChar);
            var localPath2 = new Uri(path2).LocalPath.ToLowerInvariant().TrimEnd(Path.DirectorySeparatorChar);

            return localPath1.Equals(localPath2);
        }

        private string GetDefaultInfinityCommonApplicationDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Alrinor Software\Infinity");
        }

        private string GetDefaultInfinityLocalApplicationDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Alrinor Software\Infinity");
        }

        private string GetDefaultAlrinorDocumentsRootFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Alrinor Software");
        }

        /// <summary>
        /// On a 64-bit OS the 64-bit variable is tried first. The 32-bit variable is read when that
        /// value is null, empty or whitespace, and it is the only one read on a 32-bit OS. Each
        /// value read is logged.
        /// </summary>
        private string GetInfinityFolderFromRegistry()
        {
            string infinityFolderFromRegistry = null;
            if (Environment.Is64BitOperatingSystem)
            {
                infinityFolderFromRegistry = engine.GetStringVariable("InfinityFolderFromRegistry64");
                Logger.Log("InfinityFolderFromRegistry64 = " + infinityFolderFromRegistry);
            }

            if (string.IsNullOrWhiteSpace(infinityFolderFromRegistry))
            {
                infinityFolderFromRegistry = engine.GetStringVariable("InfinityFolderFromRegistry32");
                Logger.Log("InfinityFolderFromRegistry32 = " + infinityFolderFromRegistry);
            }

            return infinityFolderFromRegistry;
        }

        /// <summary>
        /// Same 64-then-32 fallback as GetInfinityFolderFromRegistry, but over the InstallShield
        /// variable pair.
        /// </summary>
        private string GetInfinityFolderFromRegistryInstallShield()
        {
            string infinityFolderFromRegistryInstallShield = null;
            if (Environment.Is64BitOperatingSystem)
            {
                infinityFolderFromRegistryInstallShield = engine.GetStringVariable("InfinityFolderFromRegistry64InstallShield");
                Logger.Log("InfinityFolderFromRegistry64InstallShield = " + infinityFolderFromRegistryInstallShield);
            }

            if (string.IsNullOrWhiteSpace(infinityFolderFromRegistryInstallShield))
            {
                infinityFolderFromRegistryInstallShield = engine.GetStringVariable("InfinityFolderFromRegistry32InstallShield");
                Logger.Log("InfinityFolderFromRegistry32InstallShield = " + infinityFolderFromRegistryInstallShield);
            }

            return infinityFolderFromRegistryInstallShield;
        }

        /// <summary>
        /// The order matters: ReadTargetDirectoriesFromAppConfig builds the config file path from
        /// InfinityInstallFolder, so that folder has to be final first.
        /// </summary>
        private void InitializeInstallationTargetFolders()
        {
            SetInfinityInstallFolder();
            ReadTargetDirectoriesFromAppConfig();
        }

        private void ReadTargetDirectoriesFromAppConfig()
        {
            // The config file is looked for directly inside the chosen install folder.
            var appConfigFile = Path.Combine(InfinityInstallFolder, "Infinity.exe.config");
            var exeConfigurationFileMap = new ExeConfigurationFileMap
                                          {
                                              ExeConfigFilename = appConfigFile
                                          };
            var appConfiguration = ConfigurationManager.OpenMappedExeConfiguration(exeConfigurationFileMap, ConfigurationUserLevel.None);

            // ?.Value gives null when the key is absent, and ?? then substitutes the default. A
            // key that is present with an empty value is kept as an empty string.
            var infinityCommonApplicationData = appConfiguration.AppSettings.Settings["Infinity.CommonApplicationData"]?.Value;
            InfinityCommonApplicationDataFolder = infinityCommonApplicationData ?? GetDefaultInfinityCommonApplicationDataFolder();

            var infinityLocalApplicationData = appConfiguration.AppSettings.Settings["Infinity.LocalApplicationData"]?.Value;
            InfinityLocalApplicationDataFolder = infinityLocalApplicationData ?? GetDefaultInfinityLocalApplicationDataFolder();

            var infinityAlrinorDocumentsRoot = appConfiguration.AppSettings.Settings["Infinity.UserDocumentsAlrinorRoot"]?.Value;
            AlrinorDocumentsRootFolder = infinityAlrinorDocumentsRoot ?? GetDefaultAlrinorDocumentsRootFolder();
        }

        private void SetInfinityInstallFolder()
        {
            // Precedence: a non-blank INSTALLPATH argument wins. Otherwise the InstallShield
            // registry values are tried, then the plain registry values.
            if (string.IsNullOrWhiteSpace(commandLineParser?.RequestedInstallPath))
            {
                var infinityFolderFromRegistry = GetInfinityFolderFromRegistryInstallShield();

                // The plain registry lookup runs only when the InstallShield lookup returned null
                // or empty.
                if (string.IsNullOrEmpty(infinityFolderFromRegistry))
                {
                    infinityFolderFromRegistry = GetInfinityFolderFromRegistry();
                }

                // If there is neither an argument nor a registry value, InfinityInstallFolder
                // keeps whatever the engine variable already holds.
                if (!string.IsNullOrEmpty(infinityFolderFromRegistry))
                {
                    Logger.Log("Use predefined install folder from registry: " + infinityFolderFromRegistry);
                    InfinityInstallFolder = infinityFolderFromRegistry;
                }
            }
            else
            {
                Logger.Log("Use predefined install folder from argument INSTALLPATH: " + commandLineParser.RequestedInstallPath);
                InfinityInstallFolder = commandLineParser.RequestedInstallPath;
            }
        }
    }
}
