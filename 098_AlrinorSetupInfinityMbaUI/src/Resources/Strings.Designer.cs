namespace Alrinor.Setup.Infinity.Mba.UI.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Setup.Infinity.Mba.UI.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Access Denied\r\n\r\nYou must be an administrator to run this setup. ähnelt.
        /// </summary>
        public static string AccessDeniedMessage {
            get {
                return ResourceManager.GetString("AccessDeniedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This version of Infinity is already installed. ähnelt.
        /// </summary>
        public static string BundleInstalledLaunchConditionFailed {
            get {
                return ResourceManager.GetString("BundleInstalledLaunchConditionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Back ähnelt.
        /// </summary>
        public static string Button_Back {
            get {
                return ResourceManager.GetString("Button_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browse ähnelt.
        /// </summary>
        public static string Button_Browse {
            get {
                return ResourceManager.GetString("Button_Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Finish ähnelt.
        /// </summary>
        public static string Button_Finish {
            get {
                return ResourceManager.GetString("Button_Finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Install ähnelt.
        /// </summary>
        public static string Button_Install {
            get {
                return ResourceManager.GetString("Button_Install", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Next ähnelt.
        /// </summary>
        public static string Button_Next {
            get {
                return ResourceManager.GetString("Button_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Print ähnelt.
        /// </summary>
        public static string Button_Print {
            get {
                return ResourceManager.GetString("Button_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uninstall ähnelt.
        /// </summary>
        public static string Button_Uninstall {
            get {
                return ResourceManager.GetString("Button_Uninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not Completed ähnelt.
        /// </summary>
        public static string Cancelled_Headline {
            get {
                return ResourceManager.GetString("Cancelled_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The installation was cancelled and the installed components were removed. ähnelt.
        /// </summary>
        public static string Cancelled_Instructions {
            get {
                return ResourceManager.GetString("Cancelled_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The setup was cancelled before it was completed\r\n\r\nExit Setup? ähnelt.
        /// </summary>
        public static string CancelMessage {
            get {
                return ResourceManager.GetString("CancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This setup cannot be installed on a 64 bit system. ähnelt.
        /// </summary>
        public static string CannotInstall32BitSetupOn64BitSystem {
            get {
                return ResourceManager.GetString("CannotInstall32BitSetupOn64BitSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This setup cannot be installed on a 32 bit system. ähnelt.
        /// </summary>
        public static string CannotInstall64BitSetupOn32BitSystem {
            get {
                return ResourceManager.GetString("CannotInstall64BitSetupOn32BitSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The installation log files can be found in the directory &quot;[1]&quot;.\r\nIt should be provided if you contact the support service. ähnelt.
        /// </summary>
        public static string CaptionLogfiles {
            get {
                return ResourceManager.GetString("CaptionLogfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cleaning Up ähnelt.
        /// </summary>
        public static string Cleanup_Headline {
            get {
                return ResourceManager.GetString("Cleanup_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please wait while Setup cleans up the files that it no longer requires. ähnelt.
        /// </summary>
        public static string Cleanup_Instructions {
            get {
                return ResourceManager.GetString("Cleanup_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] was not installed because one of the components selected is not classified as encrypted mobile data. ähnelt.
        /// </summary>
        public static string ClmFullPackage {
            get {
                return ResourceManager.GetString("ClmFullPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] was not installed because the version of one of the components selected is older than the installed version. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedDowngrade {
            get {
                return ResourceManager.GetString("ClmInstallationFailedDowngrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] was not installed. As the installation failed with Error &quot;[List]&quot;\r\n. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedGeneral {
            get {
                return ResourceManager.GetString("ClmInstallationFailedGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] was not installed because the one of the components selected could not be found. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedHotfixNotFound {
            get {
                return ResourceManager.GetString("ClmInstallationFailedHotfixNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] could not be installed because one of the selected components is in use. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedPackagesInUse {
            get {
                return ResourceManager.GetString("ClmInstallationFailedPackagesInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] could NOT be installed. One or more of the components are locked by the following process(es):\n[ListApps] ähnelt.
        /// </summary>
        public static string ClmInstallationFailedPackagesInUse_DialogMessage {
            get {
                return ResourceManager.GetString("ClmInstallationFailedPackagesInUse_DialogMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unable to install now ähnelt.
        /// </summary>
        public static string ClmInstallationFailedPackagesInUse_DialogTitle {
            get {
                return ResourceManager.GetString("ClmInstallationFailedPackagesInUse_DialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} with PID {1}. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedPackagesInUse_ListItem_ProcessWithPID {
            get {
                return ResourceManager.GetString("ClmInstallationFailedPackagesInUse_ListItem_ProcessWithPID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] could not be installed as your system has a pending restart. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedRebootPending {
            get {
                return ResourceManager.GetString("ClmInstallationFailedRebootPending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] was not installed because upgrading is not possible. Please remove one or more components by running the uninstall function. ähnelt.
        /// </summary>
        public static string ClmInstallationFailedUpgradeNotPossible {
            get {
                return ResourceManager.GetString("ClmInstallationFailedUpgradeNotPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Windows Installer must be closed before the installation can continue. ähnelt.
        /// </summary>
        public static string CloseApplications {
            get {
                return ResourceManager.GetString("CloseApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup Completed by MBA. ähnelt.
        /// </summary>
        public static string Complete_Headline {
            get {
                return ResourceManager.GetString("Complete_Headline", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity was removed from the system.
        /// </summary>
        public static string Complete_Headline_Uninstall {
            get {
                return ResourceManager.GetString("Complete_Headline_Uninstall", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Click the Finish button to exit the Setup Wizard. ähnelt.
        /// </summary>
        public static string Complete_Instructions {
            get {
                return ResourceManager.GetString("Complete_Instructions", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uninstallation completed. Click the &quot;Finish&quot; button to exit the wizard.
        /// </summary>
        public static string Complete_Instructions_Uninstall {
            get {
                return ResourceManager.GetString("Complete_Instructions_Uninstall", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity Setup Failed.  ähnelt.
        /// </summary>
        public static string CompleteFailed_Headline {
            get {
                return ResourceManager.GetString("CompleteFailed_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup was stopped before it could be completed. 
        ///For more information perhaps a logfile has been created with names like Infinity_[GUID][DateTime of Execution].txt./ähnelt.
        /// </summary>
        public static string CompleteFailed_Instructions {
            get {
                return ResourceManager.GetString("CompleteFailed_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die If checked, the currently installed version of the product will be removed before installing this product. ähnelt.
        /// </summary>
        public static string DeletePreviousBundle {
            get {
                return ResourceManager.GetString("DeletePreviousBundle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Destination Folder ähnelt.
        /// </summary>
        public static string Destination_Headline {
            get {
                return ResourceManager.GetString("Destination_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please select a folder and click Next to continue. ähnelt.
        /// </summary>
        public static string Destination_Instruction1 {
            get {
                return ResourceManager.GetString("Destination_Instruction1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die If you want to select another folder please use Browse. ähnelt.
        /// </summary>
        public static string Destination_Instruction2 {
            get {
                return ResourceManager.GetString("Destination_Instruction2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The selected folder must not contain invalid characters. ähnelt.
        /// </summary>
        public static string Destination_Invalid {
            get {
                return ResourceManager.GetString("Destination_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specify the installation folder. ähnelt.
        /// </summary>
        public static string Destination_SubHeader {
            get {
                return ResourceManager.GetString("Destination_SubHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A newer version of [ProductName] exists in the event log. ähnelt.
        /// </summary>
        public static string Downgrade_Warning {
            get {
                return ResourceManager.GetString("Downgrade_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Access Denied\r\n\r\nYou must be an administrator to run this setup. ähnelt.
        /// </summary>
        public static string ErrorAccessDenied {
            get {
                return ResourceManager.GetString("ErrorAccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity ähnelt.
        /// </summary>
        public static string Infinity {
            get {
                return ResourceManager.GetString("Infinity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity setup ähnelt.
        /// </summary>
        public static string Infinity_Installation {
            get {
                return ResourceManager.GetString("Infinity_Installation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity Common Application Data ähnelt.
        /// </summary>
        public static string InfinityCommonApplicationData {
            get {
                return ResourceManager.GetString("InfinityCommonApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Current user common program data folder for Alrinor Camera Infinity ähnelt.
        /// </summary>
        public static string InfinityCommonApplicationDataTooltip {
            get {
                return ResourceManager.GetString("InfinityCommonApplicationDataTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity seems to run. Please close it before you proceed with the installation. ähnelt.
        /// </summary>
        public static string InfinityInstallUninstall_InfinityMustBeClosed {
            get {
                return ResourceManager.GetString("InfinityInstallUninstall_InfinityMustBeClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity Local Application Data ähnelt.
        /// </summary>
        public static string InfinityLocalApplicationData {
            get {
                return ResourceManager.GetString("InfinityLocalApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Current user LocalAppData folder for Alrinor Camera Infinity files ähnelt.
        /// </summary>
        public static string InfinityLocalApplicationDataTooltip {
            get {
                return ResourceManager.GetString("InfinityLocalApplicationDataTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity Program Files ähnelt.
        /// </summary>
        public static string InfinityProgramFiles {
            get {
                return ResourceManager.GetString("InfinityProgramFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity Program Files folder for Infinity files between system directories ähnelt.
        /// </summary>
        public static string InfinityProgramFilesTooltip {
            get {
                return ResourceManager.GetString("InfinityProgramFilesTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installing ähnelt.
        /// </summary>
        public static string Installing {
            get {
                return ResourceManager.GetString("Installing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preparing to install ähnelt.
        /// </summary>
        public static string Installing_Preparing {
            get {
                return ResourceManager.GetString("Installing_Preparing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Launch Infinity ähnelt.
        /// </summary>
        public static string LaunchInfinity {
            get {
                return ResourceManager.GetString("LaunchInfinity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alrinor Documents Folder ähnelt.
        /// </summary>
        public static string AlrinorDocumentsRootFolder {
            get {
                return ResourceManager.GetString("AlrinorDocumentsRootFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alrinor person root folder for customer specific files ähnelt.
        /// </summary>
        public static string AlrinorDocumentsRootFolderTooltip {
            get {
                return ResourceManager.GetString("AlrinorDocumentsRootFolderTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die License Agreement ist: ähnelt.
        /// </summary>
        public static string License_Accept {
            get {
                return ResourceManager.GetString("License_Accept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allow 'Alrinor Camera Infinity' to send crash reports to Alrinor Camera ähnelt.
        /// </summary>
        public static string License_Analytics {
            get {
                return ResourceManager.GetString("License_Analytics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die I have read and accept the terms of the Software License Agreement. ähnelt.
        /// </summary>
        public static string License_CheckBox_SoftwareLicenseAgreement {
            get {
                return ResourceManager.GetString("License_CheckBox_SoftwareLicenseAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You must agree to the Software License Agreement in order to install Infinity. ähnelt.
        /// </summary>
        public static string License_ContentMessage {
            get {
                return ResourceManager.GetString("License_ContentMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software License Agreement ähnelt.
        /// </summary>
        public static string License_ContentUrl {
            get {
                return ResourceManager.GetString("License_ContentUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die License Agreement ähnelt.
        /// </summary>
        public static string License_Headline {
            get {
                return ResourceManager.GetString("License_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please read the following license agreement carefully. ähnelt.
        /// </summary>
        public static string License_Instructions {
            get {
                return ResourceManager.GetString("License_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die License Agreement is not: ähnelt.
        /// </summary>
        public static string License_Refuse {
            get {
                return ResourceManager.GetString("License_Refuse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End User License Agreement ähnelt.
        /// </summary>
        public static string License_SubHeader {
            get {
                return ResourceManager.GetString("License_SubHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You did not accept the license agreement! ähnelt.
        /// </summary>
        public static string License_Warning {
            get {
                return ResourceManager.GetString("License_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close Applications ähnelt.
        /// </summary>
        public static string MessageBox_CloseApplications {
            get {
                return ResourceManager.GetString("MessageBox_CloseApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity Setup - Installation Problem ähnelt.
        /// </summary>
        public static string MessageBox_InstallationProblem {
            get {
                return ResourceManager.GetString("MessageBox_InstallationProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS .Net Core 8.0 Desktop-Laufzeit (x64) ähnelt.
        /// </summary>
        public static string Net80DesktopRuntime {
            get {
                return ResourceManager.GetString("Net80DesktopRuntime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS .Net Framework 4.0 ähnelt.
        /// </summary>
        public static string NetFramework40 {
            get {
                return ResourceManager.GetString("NetFramework40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS .NET Framework 4.8 ähnelt.
        /// </summary>
        public static string NetFramework48 {
            get {
                return ResourceManager.GetString("NetFramework48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This setup requires [WindowsType] operating system [WindowsVersion] or later. ähnelt.
        /// </summary>
        public static string OperatingSystemLaunchConditionFailed {
            get {
                return ResourceManager.GetString("OperatingSystemLaunchConditionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preparation ähnelt.
        /// </summary>
        public static string Preparation {
            get {
                return ResourceManager.GetString("Preparation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProcessId] (Executable: [ProcessName] | Description: [ProcessDescription]) ähnelt.
        /// </summary>
        public static string ProcessInfoKnown {
            get {
                return ResourceManager.GetString("ProcessInfoKnown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProcessId] (Name not given) ähnelt.
        /// </summary>
        public static string ProcessInfoUnknown {
            get {
                return ResourceManager.GetString("ProcessInfoUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity ähnelt.
        /// </summary>
        public static string Productname {
            get {
                return ResourceManager.GetString("Productname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installing ähnelt.
        /// </summary>
        public static string Progress_Headline {
            get {
                return ResourceManager.GetString("Progress_Headline", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uninstalling.
        /// </summary>
        public static string Progress_Headline_Uninstall {
            get {
                return ResourceManager.GetString("Progress_Headline_Uninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please wait while Setup&apos;s [ProductName] installs and activates. ähnelt.
        /// </summary>
        public static string Progress_Instructions {
            get {
                return ResourceManager.GetString("Progress_Instructions", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pleach wait while Setup&apos;s [ProductName] is deactivating and removing components. ähnelt.
        /// </summary>
        public static string Progress_Instructions_Uninstall {
            get {
                return ResourceManager.GetString("Progress_Instructions_Uninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Removing a previous product failed. ähnelt.
        /// </summary>
        public static string RemovePreviousProductFailed {
            get {
                return ResourceManager.GetString("RemovePreviousProductFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die System restart required ähnelt.
        /// </summary>
        public static string RestartRequired {
            get {
                return ResourceManager.GetString("RestartRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Confirm Installation ähnelt.
        /// </summary>
        public static string Summary_Headline {
            get {
                return ResourceManager.GetString("Summary_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The wizard is ready to install [ProductName] on your computer. ähnelt.
        /// </summary>
        public static string Summary_Instructions {
            get {
                return ResourceManager.GetString("Summary_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Now all in done. ähnelt.
        /// </summary>
        public static string Summary_SubHeader {
            get {
                return ResourceManager.GetString("Summary_SubHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Click &quot;Install&quot; to install Infinity at the location specified above.
        ///Click &quot;Cancel&quot; to exit the setup wizard without installing Infinity.
        ///(Warning: This program may be protected by copyright law and international treaties.) ähnelt.
        /// </summary>
        public static string Summary_Warning {
            get {
                return ResourceManager.GetString("Summary_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity-Program Folder ähnelt.
        /// </summary>
        public static string SummaryAppLocation {
            get {
                return ResourceManager.GetString("SummaryAppLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity-Common Application Data Folder ähnelt.
        /// </summary>
        public static string SummaryCommonApplicationData {
            get {
                return ResourceManager.GetString("SummaryCommonApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity-Local Application Data Folder ähnelt.
        /// </summary>
        public static string SummaryLocalApplicationData {
            get {
                return ResourceManager.GetString("SummaryLocalApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infinity-Alrinor Document Folder ähnelt.
        /// </summary>
        public static string SummaryUserDocumentsAlrinorRoot {
            get {
                return ResourceManager.GetString("SummaryUserDocumentsAlrinorRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please select whether user related data created during use of Infinity should be removed. ähnelt.
        /// </summary>
        public static string Uninstall_CheckboxCleanUserData {
            get {
                return ResourceManager.GetString("Uninstall_CheckboxCleanUserData", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht die lokalisierte Zeichenfolge für den Tooltip zum Entfernen der Benutzerdaten.
        /// </summary>
        public static string Uninstall_CheckboxCleanUserDataTooltip {
            get {
                return ResourceManager.GetString("Uninstall_CheckboxCleanUserDataTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uninstall ähnelt.
        /// </summary>
        public static string Uninstall_Headline {
            get {
                return ResourceManager.GetString("Uninstall_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modify setup which adds, removes or repairs features of [ProductName]. ähnelt.
        /// </summary>
        public static string Uninstall_Instructions {
            get {
                return ResourceManager.GetString("Uninstall_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uninstalling ähnelt.
        /// </summary>
        public static string Uninstalling {
            get {
                return ResourceManager.GetString("Uninstalling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [ProductName] will detect and upgrade any previous version. ähnelt.
        /// </summary>
        public static string Upgrade_Instructions {
            get {
                return ResourceManager.GetString("Upgrade_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS Visual C++ 2005 SP1 Runtime Libraries x64 ähnelt.
        /// </summary>
        public static string VcRedist_x64 {
            get {
                return ResourceManager.GetString("VcRedist_x64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS Visual C++ 2008 Runtime Libraries x86 ähnelt.
        /// </summary>
        public static string VcRedist_2008_x86 {
            get {
                return ResourceManager.GetString("VcRedist_2008_x86", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS Visual C++ 2008 Runtime Libraries x64 ähnelt.
        /// </summary>
        public static string VcRedist_2008_x64 {
            get {
                return ResourceManager.GetString("VcRedist_2008_x64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS Visual C++ 2013 Runtime Libraries x64 ähnelt.
        /// </summary>
        public static string VcRedist_2013_x64 {
            get {
                return ResourceManager.GetString("VcRedist_2013_x64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MS Visual C++ 2015-2019 Runtime Libraries x64 ähnelt.
        /// </summary>
        public static string VcRedist_2015_2019_x64 {
            get {
                return ResourceManager.GetString("VcRedist_2015_2019_x64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup Infinity ähnelt.
        /// </summary>
        public static string Welcome_Headline {
            get {
                return ResourceManager.GetString("Welcome_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This is Setup Wizard of [ProductName]. Click Install to configure install mask. ähnelt.
        /// </summary>
        public static string Welcome_Instructions {
            get {
                return ResourceManager.GetString("Welcome_Instructions", resourceCulture);
            }
        }
    }
}
