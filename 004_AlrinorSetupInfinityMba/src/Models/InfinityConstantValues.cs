/*
 * Gathers the string names the bootstrapper application shares with the bundle: engine variable
 * names, package identifiers, logfile-path variable names, branding text and a process name. Being
 * public const, the values are compiled into each caller, so changing one means rebuilding
 * everything that uses it.
 */
namespace Alrinor.Setup.Infinity.Mba.Models
{
    public static class InfinityConstantValues
    {
        /* WiX constants */
        public const string BundleInstalledLaunchConditionVariableName = "BundleInstalledLaunchCondition";

        public const string OperatingSystemLaunchConditionVariableName = "OperatingSystemLaunchCondition";

        /* Branding constants */
        public const string BrandingCompanyNameValue = "Alrinor Valleren";

        public const string BrandingProductNameValue = "Infinity";


        /* Infinity variables */
        public const string InfinityCommonApplicationDataFolderForAppConfigVariable = "InfinityCommonApplicationDataFolderForAppConfig";

        /// <summary>
        /// The plain folder variables hold the folder itself, while each ForAppConfig variable
        /// refers to the form written to the app config, which IConfigurationService derives from
        /// the plain value.
        /// </summary>
        public const string InfinityCommonApplicationDataFolderVariableName = "InfinityCommonApplicationDataFolder";

        /// <summary>
        /// The 32 and 64 variants, each with and without the InstallShield suffix, give four
        /// distinct variable names for folders read from the registry.
        /// </summary>
        public const string InfinityFolderFromRegistry32InstallShieldVariableName = "InfinityFolderFromRegistry32InstallShield";

        public const string InfinityFolderFromRegistry32VariableName = "InfinityFolderFromRegistry32";

        public const string InfinityFolderFromRegistry64InstallShieldVariableName = "InfinityFolderFromRegistry64InstallShield";

        public const string InfinityFolderFromRegistry64VariableName = "InfinityFolderFromRegistry64";

        public const string InfinityInstallFolderVariableName = "InfinityInstallFolder";

        public const string InfinityLocalApplicationDataFolderForAppConfigVariable = "InfinityLocalApplicationDataFolderForAppConfig";

        public const string InfinityLocalApplicationDataFolderVariable = "InfinityLocalApplicationDataFolder";

        public const string AlrinorDocumentsRootFolderForAppConfigVariable = "AlrinorDocumentsRootFolderForAppConfig";

        public const string AlrinorDocumentsRootFolderVariableName = "AlrinorDocumentsRootFolder";

        /// <summary>
        /// PackageExecutionHistory matches package ids by exact, case-sensitive string comparison,
        /// so ids passed to StoreCompleteStatus must equal these values character for character.
        /// </summary>
        public const string PackageIdInfinityMsi = "Infinity_x64";

        public const string PackageIdClm = "ClmFullPackage";

        /// <summary>
        /// Preprocessing has separate install and uninstall package ids, while postprocessing has
        /// one; each has a single logfile variable below.
        /// </summary>
        public const string PackageIdInfinityPreprocessInstall = "Infinity_preprocess_install";

        public const string PackageIdInfinityPreprocessUninstall = "Infinity_preprocess_uninstall";

        /// <summary>
        /// Each of the four VC++ redistributable ids has a matching LogfileVariable constant below.
        /// </summary>
        public const string PackageIdVcRedist2008x86 = "VcRedist2008_x86";

        public const string PackageIdVcRedist2008x64 = "VcRedist2008_x64";

        public const string PackageIdVcRedist2013x64 = "VcRedist2013_x64";

        public const string PackageIdVcRedist20152019x64 = "VcRedist2015_2019_x64";

        public const string PackageIdNetFx48Redist = "NetFx48Redist";

        public const string PackageIdInfinityRegistryFix = "Infinity_registry_fix";

        public const string PackageIdInfinityPostprocess = "Infinity_postprocess";

        /* Bundle platform independent package identifiers */
        public const string PackageIdWholeBundle = "InfinityBundle";

        /* Infinity installing, upgrading, uninstalling variables */
        public const string ProcessToCloseVariableName = "ProcessToClose";

        /* Logfiles */
        public const string LogfileVariableVcRedist2008x86 = "VcRedist2008_x86_LogPath";

        public const string LogfileVariableVcRedist2008x64 = "VcRedist2008_x64_LogPath";

        public const string LogfileVariableVcRedist2013x64 = "VcRedist2013_x64_LogPath";

        public const string LogfileVariableVcRedist20152019x64 = "VcRedist2015_2019_x64_LogPath";

        public const string LogfileVariableClmLogPath = "ClmLogPath";

        /// <summary>
        /// ClmLogPath and ClmXmlLogPath are separate variables, so a plain log path and an XML log
        /// path can be set side by side.
        /// </summary>
        public const string LogfileVariableClmXmlLogPath = "ClmXmlLogPath";

        public const string LogfileVariableInfinityLogPath = "InfinityLogPath";

        public const string LogfileVariableInfinityPostprocessing = "InfinityPostprocessingLogPath";

        public const string LogfileVariableInfinityPreprocessing = "InfinityPreprocessingLogPath";

        public const string LogfileVariableInfinityRegistryFix = "InfinityRegistryFixLogPath";

        /// <summary>
        /// ProcessNameInfinity has the same value as BrandingProductNameValue but is a separate
        /// constant, so changing the branding leaves the process name untouched.
        /// </summary>
        public const string ProcessNameInfinity = "Infinity";
    }
}
