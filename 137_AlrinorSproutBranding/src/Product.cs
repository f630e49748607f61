using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Alrinor.Sprout.Branding.Properties;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Utility;
using Microsoft.Win32;
using NLog;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// The Infinity product and version.
    /// </summary>
    public abstract class Product
    {
        #region Properties

        /// <summary>
        /// The Alrinor brand company name.
        /// </summary>
        public static string CompanyName
        {
            get => "Alrinor Geosystems";
        }

        /// <summary>
        /// The Alrinor brand company URL.
        /// </summary>
        public static string CompanyUrl => "http://www.alrinor-geosystems.com";

        /// <summary>
        /// The file extension used for Infinity project files.
        /// </summary>
        public static string DatabaseFileExtension => ".idb";
        private static Uri dmsProductUpdateDetectionUri;

        /// <summary>
        /// The official Infinity DMS product update detection include URI.
        /// </summary>
        public static Uri DMSProductUpdateDetectionUri
        {
            // The registry switch is consulted only until the field is set. After the first access
            // the chosen URI stays fixed for the process, and later registry changes have no
            // effect.
            get
            {
                // ReSharper disable once InvertIf
                if (dmsProductUpdateDetectionUri == null)
                {
                    if (UseInternalUpdateUrl)
                    {
#pragma warning disable S1075 // URIs should not be hardcoded
                        dmsProductUpdateDetectionUri = new Uri("http://bririvo-intranet.alrinor-geosystems.com/download/InfinityProductUpdate.xml");
#pragma warning restore S1075 // URIs should not be hardcoded
                    }
                    else
                    {
#pragma warning disable S1075 // URIs should not be hardcoded
                        dmsProductUpdateDetectionUri = new Uri("http://www.alrinor-geosystems.com/download/InfinityProductUpdate.xml");
#pragma warning restore S1075 // URIs should not be hardcoded
                    }
                }
                return dmsProductUpdateDetectionUri;
            }
        }

        /// <summary>
        /// The exact version.
        /// </summary>
        public static string ExactVersion
        {
            // Comes from the Branding assembly's version, not from the Version property, so the
            // two can differ.
            get => typeof(Product).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The versioned name.
        /// </summary>
        public static string FullVersionedName
        {
            get => string.Format(CultureInfo.InvariantCulture, "{0} ({1})", LongName, ExactVersion);
        }

        /// <summary>
        /// The product name.
        /// </summary>
        public static string LongName
        {
            get
            {
                // A missing "LongName" app setting leaves a trailing space, giving "Alrinor
                // Geosystems ".
                var productLongNameFromConfig = ConfigurationManager.AppSettings["LongName"];
                return "Alrinor Geosystems " + (productLongNameFromConfig ?? string.Empty);
            }
        }

        /// <summary>
        /// The official Infinity major update URL.
        /// </summary>
        public static string MajorUpdateUrl
        {
            get => "http://www.alrinor-geosystems.com/en/Software-Infinity_95432.htm";
        }

        /// <summary>
        /// The product name.
        /// </summary>
        public static string Name
        {
            get => "Infinity";
        }

        /// <summary>
        /// Product name specifically to be used in property "ProductName",
        /// which will be display in Project dialogue(ie, PP-System Parameters/Reference-System...)
        /// </summary>
        public static string ProductHierarchy => "Alrinor Infinity";

        /// <summary>
        /// The file extension used for Infinity project files.
        /// </summary>
        public static string ProjectFileExtension => ".iproj"; 

        /// <summary>
        /// The file extension used for Infinity project template files.
        /// </summary>
        public static string ProjectTemplateFileExtension
        {
            get => ".idba";
        }

        /// <summary>
        /// The official Infinity sales and service URL.
        /// </summary>
        public static string SalesSupportNetworkUrl
        {
            get => "http://www.alrinor-geosystems.com/en/Sales-Support-Network_95419.htm";
        }

        /// <summary>
        /// The version.
        /// </summary>
        public static string Version => "3.4"; 
        private static Uri xmlProductUpdateDetectionUri;

        /// <summary>
        /// The official Infinity XML product update detection include URI.
        /// </summary>
        public static Uri XmlProductUpdateDetectionUri
        {
            // Cached in the same way as DMSProductUpdateDetectionUri. The registry is read only on
            // the first access that finds the field null.
            get
            {
                // ReSharper disable once InvertIf
                if (xmlProductUpdateDetectionUri == null)
                {
                    if (UseInternalUpdateUrl)
                    {
#pragma warning disable S1075 // URIs should not be hardcoded
                        // The first path is built from Environment.UserName under C:\Users. A user
                        // named "jdoe" gives C:\Users\jdoe\InfinityProductUpdate.xml, and the
                        // intranet address is passed as the second argument.
                        xmlProductUpdateDetectionUri = new FallbackUri("C:\\Users\\" + Environment.UserName + "\\InfinityProductUpdate.xml", "http://bririvo-intranet.alrinor-geosystems.com/download/InfinityProductUpdate.xml");
#pragma warning restore S1075 // URIs should not be hardcoded
                    }
                    else
                    {
#pragma warning disable S1075 // URIs should not be hardcoded
                        xmlProductUpdateDetectionUri = new Uri("http://www.alrinor-geosystems.com/download/InfinityProductUpdate.xml");
#pragma warning restore S1075 // URIs should not be hardcoded
                    }
                }
                return xmlProductUpdateDetectionUri;
            }
        }

        /// <summary>
        /// Reads HKLM\Software\Alrinor Geosystems\Infinity\UseInternalUpdateUrl on every call. A
        /// missing key, a missing value, or a value that is neither int nor double all give false.
        /// A numeric value is true when it is non-zero, so a DWORD of 1 selects the internal
        /// addresses and 0 the public ones.
        /// </summary>
        private static bool UseInternalUpdateUrl
        {
            get
            {
                var infinityConfigurationRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Alrinor Geosystems\Infinity");
                bool useInternalUpdateUrl;
                var useInternalUpdateUrlRegistryValue = infinityConfigurationRegistryKey?.GetValue("UseInternalUpdateUrl");
                // Registry DWORDs come back boxed as int, so the pattern match accepts them.
                // Strings such as "true" fall to the default case and do not turn the switch on.
                switch (useInternalUpdateUrlRegistryValue)
                {
                    case int _:
                    case double _:
                        useInternalUpdateUrl = Convert.ToBoolean(useInternalUpdateUrlRegistryValue);
                        break;
                    default:
                        useInternalUpdateUrl = false;
                        break;
                }
                return useInternalUpdateUrl;
            }
        }

        #endregion
        
        /// <summary>
        /// The Infinity product, feature and version.
        /// </summary>
        /// <remarks>
        /// The 'FeatureVersionDate' in the available feature definitions must match the 'AppBuildDate' in the <see cref="Licensing.AppBuildDate"/> below
        /// because the cached license server file is ignored if the 'FeatureVersionDate' is older than the 'AppBuildDate' otherwise the server file lacks the features.
        /// Only imprecision: The time of day is ignored.
        /// </remarks>
        public abstract class Features
        {
            /// <summary>
            /// Date of the branding feature definitions. Must match the cached server file.
            /// </summary>
            public static readonly DateTime FeatureVersionDate = Product.Licensing.AppBuildDate;

            /// <summary>
            /// The Infinity maintenance feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Maintenance = new FeatureDefinition("infp_maintenance", DateTime.UtcNow, Resources.Feature_Infinity_Maintenance) { IsMaintenance = true };

            /// <summary>
            /// The Infinity Adjustment3D feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Adjustment3D = new FeatureDefinition("infp_adjustment_3d", FeatureVersionDate, Resources.Feature_Infinity_Adjustment3D);

            /// <summary>
            /// The Infinity surface/volume feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition SurfaceVolumes = new FeatureDefinition("infp_surface_volumes", FeatureVersionDate, Resources.Feature_Infinity_SurfaceVolumes);

            /// <summary>
            /// The Infinity photogrammetry feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Photogrammetry = new FeatureDefinition("infp_photogrammetry", FeatureVersionDate, Resources.Feature_Infinity_Photogrammetry, true);

            /// <summary>
            /// The Infinity TPS Processing feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Processing_TPS = new FeatureDefinition("infp_processing_tps", FeatureVersionDate, Resources.Feature_Infinity_Processing_TPS);

            /// <summary>
            /// The Infinity level Processing feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Processing_Level = new FeatureDefinition("infp_processing_level", FeatureVersionDate, Resources.Feature_Infinity_Processing_Level);

            /// <summary>
            /// The Infinity base feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Base = new FeatureDefinition("infp_base", FeatureVersionDate, Resources.Feature_Infinity_Base);

            /// <summary>
            /// The Infinity Adjustment1D feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Adjustment1D = new FeatureDefinition("infp_adjustment_1d", FeatureVersionDate, Resources.Feature_Infinity_Adjustment1D);

            /// <summary>
            /// The Infinity Infrastructure feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Infrastructure = new FeatureDefinition("infp_infrastructure", FeatureVersionDate, Resources.Feature_Infinity_Infrastructure);

            /// <summary>
            /// The Infinity Scanning feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Scanning = new FeatureDefinition("infp_scanning", FeatureVersionDate, Resources.Feature_Infinity_Scanning);

            /// <summary>
            /// The Infinity GNNS Processing Dual feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Processing_GNSS_Dual = new FeatureDefinition("infp_processing_gnss_dual", FeatureVersionDate, Resources.Feature_Infinity_GNSS_Dual);

            /// <summary>
            /// The Infinity GNNS Processing Single feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Processing_GNSS_Single = new FeatureDefinition("infp_processing_gnss_single", FeatureVersionDate, Resources.Feature_Infinity_GNSS_Single);

            /// <summary>
            /// The Infinity Imaging feature.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly FeatureDefinition Imaging = new FeatureDefinition("infp_imaging", FeatureVersionDate, Resources.Feature_Infinity_Imaging);

            /// <summary>
            /// The Infinity all features list.
            /// </summary>
            [CLSCompliant(false)]
            public static readonly ICollection<FeatureDefinition> AllFeatures = new ReadOnlyCollection<FeatureDefinition>( new []
            {
                Adjustment3D, SurfaceVolumes, Processing_TPS, Processing_Level, Processing_GNSS_Single, Processing_GNSS_Dual, Base, Adjustment1D, Scanning, Imaging, Infrastructure, Photogrammetry
            });
        }

        /// <summary>
        /// Infinity product licensing.
        /// </summary>
        public abstract class Licensing
        {
            /// <summary>
            /// The application product, e.g. <c>Infinity</c>.
            /// </summary>
            public const string AppProduct = "Infinity";

            /// <summary>
            /// The application version, e.g. '<c>3.4</c>'.
            /// </summary>
            public const string AppVersion = "3.4";

            /// <summary>
            /// Release build date.
            /// </summary>
            public static readonly DateTime AppBuildDate = new DateTime(2020, 8, 17);

            /// <summary>
            /// Gets the current <see cref="LicenseSettings"/>.
            /// </summary>
            public static LicenseSettings Settings
            {
                get => LicenseSettings.Instance;
            }

            /// <summary>
            /// Gets the maintenance end date of a specific feature.
            /// This will throw an exception if checked out feature does not contain maintenance.
            /// This is the case if a specific <see cref="FeatureInfo"/> was created without maintenance.
            /// </summary>
            public static DateTime? GetMaintenanceEndDate()
            {
                return LicenseManager.Instance.GetMaintenanceEndDate(Features.Maintenance);
            }

            /// <summary>
            /// Determines whether the current license is a demo license.
            /// </summary>
            public static bool IsDemoLicense(out DateTime? expirationDate)
            {
                if (LicenseManager.Instance.TryCheckOut(Features.Base, out var featureInfo))
                {
                    expirationDate = featureInfo.ExpirationDate;
                    return featureInfo.IsDemoLicense();
                }

                expirationDate = null;
                return false;
            }

            /// <summary>
            /// Gets the maintenance end date of a specific feature.
            /// </summary>
            /// <returns>
            /// This task's value is the maintenance end date. It is either <c>null</c> or a local time.
            /// </returns>
            public static async Task<DateTime?> GetMaintenanceEndDateAsync()
            {
                // Runs the blocking maintenance lookup on a thread-pool thread so a UI caller is
                // not held up.
                return await Task.Run(() => LicenseManager.Instance.GetMaintenanceEndDate(Features.Maintenance));
            }

            /// <summary>
            /// Determines whether the current license has sufficient maintenance.
            /// </summary>
            public static bool HasMaintenance()
            {
                var maintenanceEndDate = LicenseManager.Instance.GetMaintenanceEndDate(Features.Maintenance);
                // Compared with DateTime.Now because the async variant documents the end date as
                // local time.
                if (maintenanceEndDate != null) { return maintenanceEndDate.Value > DateTime.Now; }
                return false;
            }

            /// <summary>
            /// Initializes the licensing.
            /// This just sets up the <see cref="LicenseManager"/> but does not perform a check out.
            /// </summary>
            public static void Initialize()
            {
                // Only configures the license manager. No feature is checked out until
                // VerifyBaseFeature, TryVerifyBaseFeature or a maintenance query runs.
                var licensingConfiguration = GetLicensingConfiguration();
                LicenseManager.Instance.Initialize(licensingConfiguration);
            }

            /// <summary>
            /// Reloads the settings and updates the <see cref="LicenseManager"/>.
            /// </summary>
            public static void RefreshSettings()
            {
                var licensingConfiguration = GetLicensingConfiguration();

                // AllFeatures does not contain Maintenance, so Maintenance is cleared separately
                // below. A feature added to Features but not to AllFeatures would keep its cached
                // check-out across a refresh.
                foreach (var feature in Features.AllFeatures)
                {
                    LicenseManager.Instance.ClearCachedCheckOut(feature);
                }
                LicenseManager.Instance.ClearCachedCheckOut(Features.Maintenance);

                // Refresh settings
                LicenseManager.Instance.ReloadSettings(licensingConfiguration);
            }

            /// <summary>
            /// Verifies a feature without throwing an exception.
            /// </summary>
            public static bool TryVerifyBaseFeature()
            {
                return LicenseManager.Instance.TryCheckOut(Features.Base);
            }

            /// <summary>
            /// Gets the entitlement ID of a specific feature.
            /// </summary>
            public static async Task<string> GetEntitlementIdAsync()
            {
                // Runs the entitlement lookup for the base feature on a thread-pool thread.
                return await Task.Run(() => LicenseManager.Instance.GetEntitlementId(Features.Base));
            }

            /// <summary>
            /// Uninitializes the licensing.
            /// This releases an eventually checked out feature, sets up the <see cref="LicenseManager"/> and saves the current license settings.
            /// </summary>
            public static void Uninitialize()
            {
                LicenseManager.Instance.Uninitialize();
            }

            /// <summary>
            /// Verifies the base feature. If it fails, the application quits.
            /// </summary>
            public static void VerifyBaseFeature()
            {
                // Calls CheckOut, which can throw, while TryVerifyBaseFeature uses TryCheckOut and
                // returns a bool.
                LicenseManager.Instance.CheckOut(Features.Base);
            }

            /// <summary>
            /// NormalizeSettings runs before FloatingServer and UseProductiveClm are read, so the
            /// configuration sees the normalized values. UseDevServices is the inverse of
            /// UseProductiveClm.
            /// </summary>
            private static LicensingConfiguration GetLicensingConfiguration()
            {
                LicenseSettings.Instance.NormalizeSettings();
                // The product name and version are given as literals here. They currently equal
                // AppProduct and AppVersion, and the build date is AppBuildDate.
                var result = new LicensingConfiguration("Infinity", "3.4", AppBuildDate)
                {
                    FloatingServer = LicenseSettings.Instance.FloatingServer,
                    UseDevServices = !LicenseSettings.Instance.UseProductiveClm
                };
                return result;
            }
        }

        /// <summary>
        /// Known Infinity folders.
        /// </summary>
        public abstract class Folders
        {
            #region Folder names

            /// <summary>
            /// The name of the cache directory
            /// </summary>
            public const string CacheDirectory = "cache";

            /// <summary>
            /// The name of the CSCS model directory
            /// </summary>
            public const string CscsModelDirectory = "cscs models";

            /// <summary>
            /// The name of the DEM directory
            /// </summary>
            public const string DigitalElevationModelDirectory = "dems";

            /// <summary>
            /// The name of the geoid model directory
            /// </summary>
            public const string GeoidModelDirectory = "geoid models";

            /// <summary>
            /// The name of the help file
            /// </summary>
            public const string HelpFileName = "Infinity.chm";

            /// <summary>
            /// The name of the log file directory
            /// </summary>
            public const string LogsDirectory = "logs";

            /// <summary>
            /// The name of the MVS directory
            /// </summary>
            public const string MvsDirectory = "mvs";

            /// <summary>
            /// The name of the predefined directory
            /// </summary>
            public const string PredefinedDirectory = "predefined";

            /// <summary>
            /// The name of the profiles directory
            /// </summary>
            public const string ProfilesDirectory = "profiles";

            /// <summary>
            /// The name of the projects directory
            /// </summary>
            public const string ProjectsDirectory = "Projects";

            /// <summary>
            /// The name of the project templates directory
            /// </summary>
            public const string ProjectTemplatesDirectory = "templates";

            /// <summary>
            /// The name of the reports directory
            /// </summary>
            public const string ReportsDirectory = "reports";

            /// <summary>
            /// The name of the tile cache subdirectory
            /// </summary>
            public const string TileCacheSubdirectory = "tiles";
            #endregion

            #region Lazy Fields
            private static readonly Lazy<string> DefaultDataPathField;
            private static readonly Lazy<string> DefaultDocumentPathField;
            private static readonly Lazy<bool> IsUserModeForcedField;
            #endregion

            private static readonly Logger Logger;

            /// <summary>
            /// The active CodeBase.
            /// </summary>
            public static string CodeBase
            {
                // EscapedCodeBase is turned into a local path so that folders with spaces or '#'
                // resolve correctly. This is the folder that holds the Branding assembly.
                get => new FileInfo(new Uri(typeof(Folders).Assembly.EscapedCodeBase).LocalPath).DirectoryName;
            }

            /// <summary>
            /// The default data path.
            /// </summary>
            public static string DefaultDataPath
            {
                // The first access may probe the shared folder for write access and log a warning;
                // later accesses return the cached result.
                get => DefaultDataPathField.Value;
            }

            /// <summary>
            /// The default document path.
            /// </summary>
            public static string DefaultDocumentPath
            {
                get => DefaultDocumentPathField.Value;
            }

            /// <summary>
            /// The location of the SFW online help file.
            /// </summary>
            public static string HelpFilePath
            {
                get => Path.Combine(CodeBase, HelpFileName);
            }

            /// <summary>
            /// The icon folder path.
            /// </summary>
            public static string IconFolderPath
            {
                // Follows UserDataPath, including its configuration override, and is not affected
                // by the user-mode choice.
                get => Path.Combine(UserDataPath, "icons");
            }

            /// <summary>
            /// Determines if user mode is forced via configuration.
            /// </summary>
            public static bool IsUserModeForced
            {
                get => IsUserModeForcedField.Value;
            }

            /// <summary>
            /// The project templates data path.
            /// </summary>
            public static string ProjectTemplatesDataPath
            {
                // Always under SharedDataPath, even when the default data path has fallen back to
                // the user folder.
                get => Path.Combine(SharedDataPath, ProjectTemplatesDirectory);
            }

            /// <summary>
            /// The app's shared data path.
            /// </summary>
            public static string SharedDataPath
            {
                get
                {
                    // The app setting wins when it is non-empty. An empty or missing setting falls
                    // back to CommonApplicationData\Alrinor Geosystems\Infinity.
                    var registryLocation = ConfigurationManager.AppSettings["Infinity.CommonApplicationData"];
                    if (string.IsNullOrEmpty(registryLocation))
                    {
                        return Path.Combine(EnvironmentPath.CommonApplicationData, CompanyName, Name);
                    }

                    return ConfigurationManager.AppSettings["Infinity.CommonApplicationData"];
                }
            }

            /// <summary>
            /// The app's shared document path.
            /// </summary>
            public static string SharedDocumentPath
            {
                // This path has no configuration override, unlike the other shared and user paths.
                get => Path.Combine(EnvironmentPath.CommonDocuments, CompanyName, Name);
            }

            /// <summary>
            /// The app's user data path.
            /// </summary>
            public static string UserDataPath
            {
                get
                {
                    // A non-empty "Infinity.LocalApplicationData" setting is returned as written.
                    // Otherwise the path is LocalApplicationData\Alrinor Geosystems\Infinity.
                    var registryLocation = ConfigurationManager.AppSettings["Infinity.LocalApplicationData"];
                    if (string.IsNullOrEmpty(registryLocation))
                    {
                        return Path.Combine(EnvironmentPath.LocalApplicationData, CompanyName, Name);
                    }
                    return ConfigurationManager.AppSettings["Infinity.LocalApplicationData"]; 
                }
            }

            /// <summary>
            /// The user document path.
            /// </summary>
            public static string UserDocumentPath
            {
                get => Path.Combine(UserDocumentAlrinorRootPath, Name);
            }

            /// <summary>
            /// The user's document alrinor root path.
            /// </summary>
            public static string UserDocumentAlrinorRootPath
            {
                get
                {
                    // A non-empty override replaces only the company root. UserDocumentPath still
                    // appends "Infinity" to it.
                    var registryLocation = ConfigurationManager.AppSettings["Infinity.UserDocumentsAlrinorRoot"];
                    if (string.IsNullOrEmpty(registryLocation))
                    {
                        return Path.Combine(EnvironmentPath.MyDocuments, CompanyName);
                    }
                    return registryLocation;
                }
            }

            private static bool DetermineIsUserModeForced()
            {
                // Only a value that bool.TryParse reads as true forces user mode. "True" and
                // "true" both count, while "1", "yes", an empty value or a missing value give
                // false.
                var isSet = ConfigurationManager.AppSettings["UserMode.Use"];
                if (string.IsNullOrEmpty(isSet))
                {
                    // Setting not found, return false
                    return false;
                }

                if (bool.TryParse(isSet, out var result1) && result1)
                {
                    // Forced UserMode
                    return true;
                }

                return false;
            }

            /// <summary>
            /// A forced user mode skips the writability check altogether. Otherwise the shared path
            /// is used only when FileUtils reports it writable, and the user path is the fallback.
            /// </summary>
            private static string GetDefaultDataPath()
            {
                // Evaluated before the user-mode check so the warning below logs the same shared
                // path that was tested.
                var sharedDataPath = SharedDataPath;
                if (IsUserModeForced)
                {
                    return UserDataPath;
                }

                if (FileUtils.IsDirectoryWritable(sharedDataPath))
                {
                    return sharedDataPath;
                }

                Logger.Warn("The shared data path '{0}' is not writable. Using 'UserDataPath' instead {1}", sharedDataPath, UserDataPath );
                return UserDataPath;
            }

            /// <summary>
            /// Follows the same order as GetDefaultDataPath: forced user mode first, then the
            /// writable shared folder, then the per-user fallback with a warning.
            /// </summary>
            private static string GetDefaultDocumentPath()
            {
                var sharedDocumentPath = SharedDocumentPath;
                if (IsUserModeForced)
                {
                    return UserDocumentPath;
                }

                if (FileUtils.IsDirectoryWritable(sharedDocumentPath))
                {
                    return sharedDocumentPath;
                }

                Logger.Warn("The shared document path '{0}' is not writable. Using 'UserDocumentPath' instead {1}", sharedDocumentPath, UserDocumentPath);
                return UserDocumentPath;
            }

            /// <summary>
            /// Logger is assigned in the static constructor after the Lazy fields, but the Lazy
            /// factories run only on first Value access. By then the static constructor has
            /// finished and Logger is set.
            /// </summary>
            static Folders()
            {
                // The default paths are computed once per process, so a shared folder that becomes
                // writable later does not change the choice. Each of these lookups runs the
                // writability check at most once.
                DefaultDataPathField = new Lazy<string>(GetDefaultDataPath);
                DefaultDocumentPathField = new Lazy<string>(GetDefaultDocumentPath);
                IsUserModeForcedField = new Lazy<bool>(DetermineIsUserModeForced);
                Logger = LogManager.GetCurrentClassLogger();
            }
        }

        /// <summary>
        /// App.Config keys
        /// </summary>
        public static class ConfigurationKeys
        {
            /// <summary>
            /// Configuration Key that stores the location of the Infinity Application Settings.
            /// If the key does not exist, application settings will be overwritten with each update.
            /// </summary>
            public const string InfinityCommonApplicationData = "Infinity.CommonApplicationData";

            /// <summary>
            /// Configuration Key that stores the user document location of Infinity.
            /// </summary>
            public const string UserDocumentsAlrinorRootLocation = "Infinity.UserDocumentsAlrinorRoot"; 

            /// <summary>
            /// Configuration Key that stores the location where the user's Infinity application data will be stored.
            /// If the key does not exist, user data will be transferred if the software is relocated or available update,
            /// otherwise the user data will not be transferred.
            /// This key allows an Administrator to use environment variables to store the user settings in an AppData\LocalLow location.
            /// </summary>
            public const string InfinityLocalApplicationData = "Infinity.LocalApplicationData";
        }

        /// <summary>
        /// Registry keys and values
        /// </summary>
        public static class Registry
        {
            #region Registry Keys and Values
            /// <summary>
            /// Infinity registry keys
            /// </summary>
            public static class Keys
            {
                /// <summary>
                /// Alrinor application registry key
                /// </summary>
                public const string Application = @"Software\Alrinor Geosystems\Infinity";

                /// <summary>
                /// Alrinor product MVS settings registry key
                /// </summary>
                public const string MvsSettings = @"Software\Alrinor Geosystems\Infinity\MVS";
            }

            /// <summary>
            /// Infinity registry values
            /// </summary>
            public static class Values
            {
                /// <summary>
                /// Alrinor MVS host registry value
                /// </summary>
                public const string Host = "Host";

                /// <summary>
                /// Additional internal test URL for updates check
                /// </summary>
                public const string UseInternalUpdateUrl = "UseInternalUpdateUrl";
            }
            #endregion
        }
    }
}
