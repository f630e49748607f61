namespace Alrinor.Sprout.Windows.Shell.Properties {
    
    
    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these getters, so stepping into a property
    /// lands at the caller's next line.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. Passing null to GetString makes each lookup use the
        /// calling thread's CurrentUICulture at the moment of the call.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal and empty: every member is static, so no instance is needed and code outside
        /// this assembly cannot create one.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals checks for null without going through any == overload, so a
                // plain reference test decides whether to build the manager.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resources name exactly, namespace
                    // included. If it does not, the first GetString call throws
                    // MissingManifestResourceException; it does not return null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Shell.Properties.Resources", typeof(Resources).Assembly);
                    // There is no lock here. Two threads reaching this at the same time can each
                    // build a manager, and the last write wins. That is harmless because both read
                    // the same embedded resources from this assembly.
                    resourceMan = temp;
                }
                // After the first call this always returns the cached instance. The manager keeps
                // its own per-culture resource sets, so repeated lookups do not reload the
                // assembly resources.
                return resourceMan;
            }
        }
    
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null unless a culture was set explicitly. Null means lookups follow
                // CurrentUICulture, not the invariant culture.
                return resourceCulture;
            }
            set {
                // This field is static, so the value applies to every lookup on every thread, not
                // just the caller's. Setting it back to null returns to following each thread's
                // CurrentUICulture.
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not locate activation wizard. Click &quot;Try Again&quot; to locate the activation wizard or &quot;Cancel&quot; to skip product activation..
        /// </summary>
        public static string Activation_wizard_not_found_0 {
            get {
                // The key text must equal the entry name in the resources exactly. The property
                // name itself plays no part in the lookup, so renaming only the property keeps
                // working, but renaming only the key makes this return null.
                return ResourceManager.GetString("Activation_wizard_not_found_0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string AppIconContextMenu_Close {
            get {
                // GetString already returns string, so the cast changes nothing at run time. A
                // missing key still yields null rather than an exception.
                return ((string)(ResourceManager.GetString("AppIconContextMenu_Close", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Maximise.
        /// </summary>
        public static string AppIconContextMenu_Maximise {
            get {
                // The underscore marks the WPF access key, so "_Maximise" is activated with Alt+M.
                // Translations need exactly one single underscore before the intended letter; a
                // doubled underscore shows a literal one.
                return ((string)(ResourceManager.GetString("AppIconContextMenu_Maximise", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimise.
        /// </summary>
        public static string AppIconContextMenu_Minimise {
            get {
                return ((string)(ResourceManager.GetString("AppIconContextMenu_Minimise", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Restore.
        /// </summary>
        public static string AppIconContextMenu_Restore {
            get {
                // As with Maximise, the underscore makes R the access key in this menu.
                return ((string)(ResourceManager.GetString("AppIconContextMenu_Restore", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string Backstage_About {
            get {
                return ((string)(ResourceManager.GetString("Backstage_About", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close Project.
        /// </summary>
        public static string Backstage_CloseProject {
            get {
                return ((string)(ResourceManager.GetString("Backstage_CloseProject", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        public static string Backstage_Exit {
            get {
                return ((string)(ResourceManager.GetString("Backstage_Exit", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string Backstage_Export {
            get {
                return ((string)(ResourceManager.GetString("Backstage_Export", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help and Support.
        /// </summary>
        public static string Backstage_HelpAndSupport {
            get {
                return ((string)(ResourceManager.GetString("Backstage_HelpAndSupport", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import.
        /// </summary>
        public static string Backstage_Import {
            get {
                return ((string)(ResourceManager.GetString("Backstage_Import", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Info &amp; Settings.
        /// </summary>
        public static string Backstage_InfoAndSettings {
            get {
                return ((string)(ResourceManager.GetString("Backstage_InfoAndSettings", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Project.
        /// </summary>
        public static string Backstage_NewProject {
            get {
                // No cast is used here. The result and the null-on-missing-key behavior are the
                // same as the cast form.
                return ResourceManager.GetString("Backstage_NewProject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Preferences.
        /// </summary>
        public static string Backstage_Preferences {
            get {
                return ((string)(ResourceManager.GetString("Backstage_Preferences", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recent Projects.
        /// </summary>
        public static string Backstage_ProjectManager {
            get {
                return ((string)(ResourceManager.GetString("Backstage_ProjectManager", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save As....
        /// </summary>
        public static string Backstage_SaveAs {
            get {
                return ResourceManager.GetString("Backstage_SaveAs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save as Template.
        /// </summary>
        public static string Backstage_SaveAsTemplate {
            get {
                return ((string)(ResourceManager.GetString("Backstage_SaveAsTemplate", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save Template.
        /// </summary>
        public static string Backstage_SaveAsTemplate_DialogHeader {
            get {
                return ((string)(ResourceManager.GetString("Backstage_SaveAsTemplate_DialogHeader", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Template Files (*.template;*.tp)|*.template;*.tp.
        /// </summary>
        public static string Backstage_SaveAsTemplate_Filter {
            get {
                // This uses the file dialog filter form "description|patterns", with patterns
                // separated by semicolons. Translators may change only the part before the pipe. A
                // text with an odd number of pipe-separated parts makes the dialog's Filter setter
                // throw ArgumentException.
                return ((string)(ResourceManager.GetString("Backstage_SaveAsTemplate_Filter", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Services.
        /// </summary>
        public static string Backstage_Services {
            get {
                return ((string)(ResourceManager.GetString("Backstage_Services", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Configuration.
        /// </summary>
        public static string Backstage_Tools {
            get {
                // The key says Tools but the text reads Configuration. The access key underscore
                // sits before C.
                return ((string)(ResourceManager.GetString("Backstage_Tools", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Welcome to Sprout.
        /// </summary>
        public static string Backstage_Welcome {
            get {
                return ((string)(ResourceManager.GetString("Backstage_Welcome", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot access user data directory.<br/>
        ///If user data directory is mapped to a network drive, please try to make the network connection stable.<br/>
        ///User data directory &apos;{0}&apos;.
        /// </summary>
        public static string Cannot_access_user_data_directory {
            get {
                // The text contains <br/> tags and a {0} slot for the directory path. The tags are
                // returned unchanged, so line breaks appear only where the consumer interprets
                // them. Formatting needs exactly one argument.
                return ResourceManager.GetString("Cannot_access_user_data_directory", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inspector.
        /// </summary>
        public static string DockingView_Header_Inspector {
            get {
                return ResourceManager.GetString("DockingView_Header_Inspector", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Navigator.
        /// </summary>
        public static string DockingView_Header_Navigator {
            get {
                return ((string)(ResourceManager.GetString("DockingView_Header_Navigator", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dumping project log.
        /// </summary>
        public static string DumpProject_Dumping_project_log {
            get {
                return ResourceManager.GetString("DumpProject_Dumping_project_log", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit Reflector.
        /// </summary>
        public static string EditReflectorViewModel_DisplayName_Edit_reflector {
            get {
                return ((string)(ResourceManager.GetString("EditReflectorViewModel_DisplayName_Edit_reflector", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initialized with profile &apos;{0}&apos;.
        /// </summary>
        public static string Initialized_with_profile {
            get {
                // {0} takes the profile name. For example, with "Default" this reads Initialized
                // with profile 'Default'.
                return ResourceManager.GetString("Initialized_with_profile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Management.
        /// </summary>
        public static string JumpListProvide_Project_Managment {
            get {
                return ((string)(ResourceManager.GetString("JumpListProvide_Project_Managment", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Projects.
        /// </summary>
        public static string JumpListProvider_Last_Project {
            get {
                return ResourceManager.GetString("JumpListProvider_Last_Project", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create New Project.
        /// </summary>
        public static string JumpListProvider_New_Project {
            get {
                return ResourceManager.GetString("JumpListProvider_New_Project", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registered Projects.
        /// </summary>
        public static string JumpListProvider_Registered_Projects {
            get {
                return ((string)(ResourceManager.GetString("JumpListProvider_Registered_Projects", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Starting activation wizard at &apos;{0}&apos; with arguments &apos;{1}&apos;.
        /// </summary>
        public static string Launching_activation_wizard_at_0_with_arguments_1 {
            get {
                // This needs two format arguments: {0} is the wizard location and {1} its
                // arguments. Passing only one makes string.Format throw FormatException.
                return ResourceManager.GetString("Launching_activation_wizard_at_0_with_arguments_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logged into &lt;b&gt;eXchange&lt;/b&gt; using account &lt;i&gt;{0}&lt;/i&gt;..
        /// </summary>
        public static string AlrinorExchangeExportRootViewModel_ToolTip_LoggedIn {
            get {
                // The <b> and <i> markup comes back as literal text, and {0} takes the account
                // name. The consumer must render the tags for them to take effect.
                return ResourceManager.GetString("AlrinorExchangeExportRootViewModel_ToolTip_LoggedIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have &lt;b&gt;{0}&lt;/b&gt; new messages. Login to &lt;b&gt;eXchange&lt;/b&gt; using account &lt;i&gt;{1}&lt;/i&gt;.
        /// </summary>
        public static string AlrinorExchangeExportRootViewModel_ToolTip_NewMessages {
            get {
                // {0} is the message count and {1} the account. For example, 3 and "a" give "You
                // have <b>3</b> new messages..." with the tags still raw.
                return ((string)(ResourceManager.GetString("AlrinorExchangeExportRootViewModel_ToolTip_NewMessages", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not logged into &lt;b&gt;eXchange&lt;/b&gt;. Click to login..
        /// </summary>
        public static string AlrinorExchangeExportRootViewModel_ToolTip_NotConnected {
            get {
                return ResourceManager.GetString("AlrinorExchangeExportRootViewModel_ToolTip_NotConnected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logged in JetStream account {0}.
        /// </summary>
        public static string AlrinorJetStream_ToolTip_Connected {
            get {
                // {0} takes the account name; this text carries no markup, unlike the eXchange
                // tooltips.
                return ResourceManager.GetString("AlrinorJetStream_ToolTip_Connected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not logged into JetStream.  Click to login.
        /// </summary>
        public static string AlrinorJetStream_ToolTip_NotConnected {
            get {
                return ((string)(ResourceManager.GetString("AlrinorJetStream_ToolTip_NotConnected", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The activation wizard was not found and the product specific licensing features will no be available..
        /// </summary>
        public static string Licensing_ActivationWizardNotInstalled {
            get {
                return ResourceManager.GetString("Licensing_ActivationWizardNotInstalled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start activation wizard. Code that might help diagnose the activation failure is display in detail section..
        /// </summary>
        public static string Licensing_FailedToStartActivationWizard {
            get {
                return ((string)(ResourceManager.GetString("Licensing_FailedToStartActivationWizard", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have already started the maximum number of users this computer is licensed to use..
        /// </summary>
        public static string Licensing_MaxUsersReached {
            get {
                return ((string)(ResourceManager.GetString("Licensing_MaxUsersReached", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A software license could not be found. Click &quot;Try Again&quot; to activate your product license or &quot;Cancel&quot; to exit the program..
        /// </summary>
        public static string Licensing_NoValidCCP {
            get {
                return ((string)(ResourceManager.GetString("Licensing_NoValidCCP", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your Product License has been lost. Please run the License Assistant to reactivate the product..
        /// </summary>
        public static string Licensing_ProductLicenseLost {
            get {
                return ((string)(ResourceManager.GetString("Licensing_ProductLicenseLost", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No importer found for extension &apos;{0}&apos;.
        /// </summary>
        public static string No_importer_found_for_extension_0 {
            get {
                // {0} takes the file extension as passed by the caller, with or without a leading
                // dot.
                return ResourceManager.GetString("No_importer_found_for_extension_0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The operation scheduler is currently busy processing an operation. The process of closing the project may take several minutes to complete. If you wish you can close the program by force, but we recommend waiting for the processing to complete.
        ///Do you wish to wait for the processing to complete and close project gracefully?.
        /// </summary>
        public static string OperationTicket_OperationSchedulerIsWorking {
            get {
                // This is a multi-line text phrased as a yes/no question. Translations must keep
                // it a question that the caller's dialog buttons can answer.
                return ResourceManager.GetString("OperationTicket_OperationSchedulerIsWorking", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Antenna Manager.
        /// </summary>
        public static string QuickAccessMenu_AntennaManager {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_AntennaManager", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage antenna heights associated to {!ITEM-DESCRIPTIPLURAL!} for a specific installation..
        /// </summary>
        public static string QuickAccessMenu_AntennaManager_ScreenTip_Description {
            get {
                // The {!...!} tokens are returned untouched by this lookup; any substitution has
                // to happen in the caller. Translators must keep each token spelled exactly as
                // written, including its braces and exclamation marks.
                return ((string)(ResourceManager.GetString("QuickAccessMenu_AntennaManager_ScreenTip_Description", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {!ITEM-ANTENNA!}.
        /// </summary>
        public static string QuickAccessMenu_AntennaManager_ScreenTip_Title {
            get {
                // The whole value is a single token, so an empty result from the caller's
                // substitution would leave the screen tip without a title.
                return ResourceManager.GetString("QuickAccessMenu_AntennaManager_ScreenTip_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open the Project Audit Log..
        /// </summary>
        public static string QuickAccessMenu_AuditLog_ScreenTip_Description {
            get {
                return ResourceManager.GetString("QuickAccessMenu_AuditLog_ScreenTip_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Audit Log.
        /// </summary>
        public static string QuickAccessMenu_AuditLog_ScreenTip_Title {
            get {
                return ResourceManager.GetString("QuickAccessMenu_AuditLog_ScreenTip_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A_udit Log.
        /// </summary>
        public static string QuickAccessMenu_AuditLog_Text {
            get {
                // The access key is u, placed after the A: "A_udit Log" is activated with Alt+U.
                return ((string)(ResourceManager.GetString("QuickAccessMenu_AuditLog_Text", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Code Manager.
        /// </summary>
        public static string QuickAccessMenu_CodeManager {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_CodeManager", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage codes associated to {!ITEM-DESCRIPTIPLURAL!}.
        /// </summary>
        public static string QuickAccessMenu_CodeManager_ScreenTip_Description {
            get {
                return ResourceManager.GetString("QuickAccessMenu_CodeManager_ScreenTip_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {!PROP-ProjectCodeList!}.
        /// </summary>
        public static string QuickAccessMenu_CodeManager_ScreenTip_Title {
            get {
                // As with the antenna title, the value is only a token and relies on the caller to
                // replace it.
                return ResourceManager.GetString("QuickAccessMenu_CodeManager_ScreenTip_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coordinate _System Manager.
        /// </summary>
        public static string QuickAccessMenu_CoordinateSystemManager {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_CoordinateSystemManager", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Define and manage coordinate systems, frames and projections..
        /// </summary>
        public static string QuickAccessMenu_CoordinateSystemManager_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_CoordinateSystemManager_ScreenTip_Description", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coordinate System Manager.
        /// </summary>
        public static string QuickAccessMenu_CoordinateSystemManager_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_CoordinateSystemManager_ScreenTip_Title", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Delete.
        /// </summary>
        public static string QuickAccessMenu_Delete {
            get {
                return ResourceManager.GetString("QuickAccessMenu_Delete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deletes selected {!ITEMLIST-DESCRIPTIPLURAL!}..
        /// </summary>
        public static string QuickAccessMenu_Delete_ScreenTip_Description {
            get {
                // This uses the ITEMLIST token rather than ITEM, so it is a different token from
                // the other screen tips and must not be merged with them in translation.
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Delete_ScreenTip_Description", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string QuickAccessMenu_Delete_ScreenTip_Title {
            get {
                return ResourceManager.GetString("QuickAccessMenu_Delete_ScreenTip_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to La_yer Manager.
        /// </summary>
        public static string QuickAccessMenu_LayerManager {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_LayerManager", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage {!ITEM-DESCRIPTIPLURAL!} layers, such as create, delete, and move layers, set layer properties, and apply layers to {!ITEMS!}..
        /// </summary>
        public static string QuickAccessMenu_LayerManager_ScreenTip_Description {
            get {
                // This text holds two distinct tokens; both must survive translation for the
                // caller to fill them.
                return ResourceManager.GetString("QuickAccessMenu_LayerManager_ScreenTip_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage {!ITEM-DESCRIPTIPLURAL!} Layers.
        /// </summary>
        public static string QuickAccessMenu_LayerManager_ScreenTip_Title {
            get {
                return ResourceManager.GetString("QuickAccessMenu_LayerManager_ScreenTip_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Redo.
        /// </summary>
        public static string QuickAccessMenu_Redo {
            get {
                return ResourceManager.GetString("QuickAccessMenu_Redo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Redo reverts the last undo action.
        ///Redo commands are not recorded in the audit log..
        /// </summary>
        public static string QuickAccessMenu_Redo_ScreenTip_Description {
            get {
                // This is a two-line text; the line break is part of the stored value.
                return ResourceManager.GetString("QuickAccessMenu_Redo_ScreenTip_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string QuickAccessMenu_Redo_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Redo_ScreenTip_Title", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Refresh.
        /// </summary>
        public static string QuickAccessMenu_Refresh {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Refresh", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh opened view..
        /// </summary>
        public static string QuickAccessMenu_Refresh_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Refresh_ScreenTip_Description", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string QuickAccessMenu_Refresh_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Refresh_ScreenTip_Title", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open the Task Manager to view and manage currently running tasks..
        /// </summary>
        public static string QuickAccessMenu_TaskManager_ScreenTip_Description {
            get {
                return ResourceManager.GetString("QuickAccessMenu_TaskManager_ScreenTip_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Task Manager.
        /// </summary>
        public static string QuickAccessMenu_TaskManager_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_TaskManager_ScreenTip_Title", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ta_sk Manager.
        /// </summary>
        public static string QuickAccessMenu_TaskManager_Text {
            get {
                // The underscore sits before s, so the Task Manager entry uses Alt+S. Access keys
                // in one menu should stay distinct per culture.
                return ResourceManager.GetString("QuickAccessMenu_TaskManager_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to _Undo.
        /// </summary>
        public static string QuickAccessMenu_Undo {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Undo", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undo reverts the last command.
        ///Undo commands are not recorded in the audit log..
        /// </summary>
        public static string QuickAccessMenu_Undo_ScreenTip_Description {
            get {
                return ResourceManager.GetString("QuickAccessMenu_Undo_ScreenTip_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string QuickAccessMenu_Undo_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString("QuickAccessMenu_Undo_ScreenTip_Title", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reflector &apos;{0}&apos; already exists. Change the id and try update again.
        /// </summary>
        public static string ReflectorsViews_ReflectorAlreadyExists {
            get {
                return ResourceManager.GetString("ReflectorsViews_ReflectorAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &quot;Microsoft .NET Framework 3.5 Servicepack 1&quot; and/or &quot;Microsoft .NET Framework 4.0&quot; is missing. Please run setup.
        /// </summary>
        public static string ShellModule_DemoLicenseExpirationMessage {
            get {
                // Returns whatever text is stored under this key; the text is not derived from the
                // property name.
                return ResourceManager.GetString("ShellModule_DemoLicenseExpirationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The system has detected that a valid license is missing. Check your setup and make sure all requirements are installed. Please run setup to install requirements.
        /// </summary>
        public static string ShellModule_FailedToVerifyProductLicense {
            get {
                return ResourceManager.GetString("ShellModule_FailedToVerifyProductLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Command line project set to &apos;{0}&apos;.
        /// </summary>
        public static string ShellModule_Initialize_Command_line_project_ {
            get {
                // {0} takes the project path given on the command line.
                return ((string)(ResourceManager.GetString("ShellModule_Initialize_Command_line_project_", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        public static string ShellView_radRibbonView_File {
            get {
                return ((string)(ResourceManager.GetString("ShellView_radRibbonView_File", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Files (*.sproutx;*.zproutx;*.project;*.zproject)|*.sproutx;*.zproutx;*.project;*.zproject.
        /// </summary>
        public static string ShellViewModel_ProjectSaveAs_Filter {
            get {
                // Uses the same "description|patterns" filter rule: four extensions in one group,
                // so the dialog shows a single entry.
                return ((string)(ResourceManager.GetString("ShellViewModel_ProjectSaveAs_Filter", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select New Project Location.
        /// </summary>
        public static string ShellViewModel_ProjectSaveAs_New_project_location {
            get {
                return ((string)(ResourceManager.GetString("ShellViewModel_ProjectSaveAs_New_project_location", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bim Manager.
        /// </summary>
        public static string Statusbar_BimManager {
            get {
                return ResourceManager.GetString("Statusbar_BimManager", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inspector.
        /// </summary>
        public static string Statusbar_Inspector {
            get {
                return ((string)(ResourceManager.GetString("Statusbar_Inspector", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Navigator.
        /// </summary>
        public static string Statusbar_Navigator {
            get {
                return ((string)(ResourceManager.GetString("Statusbar_Navigator", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} items selected.
        /// </summary>
        public static string Statusbar_Number_Items_Selected {
            get {
                // Used for counts other than one, which has its own key. For example, 5 gives "5
                // items selected". The number is formatted with the format call's culture, not
                // necessarily this resource culture.
                return ((string)(ResourceManager.GetString("Statusbar_Number_Items_Selected", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1 item selected.
        /// </summary>
        public static string Statusbar_One_Item_Selected {
            get {
                // Singular text with no slot. The caller picks between this and the plural key,
                // since the lookup itself does no pluralization.
                return ((string)(ResourceManager.GetString("Statusbar_One_Item_Selected", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Property Grid.
        /// </summary>
        public static string Statusbar_PropertyGrid {
            get {
                return ((string)(ResourceManager.GetString("Statusbar_PropertyGrid", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Task Manager.
        /// </summary>
        public static string Statusbar_TaskManager {
            get {
                return ((string)(ResourceManager.GetString("Statusbar_TaskManager", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Walkthrough Creator.
        /// </summary>
        public static string Statusbar_WalkthroughCreator {
            get {
                return ResourceManager.GetString("Statusbar_WalkthroughCreator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Graphical View.
        /// </summary>
        public static string TabHeader_GraphicalView {
            get {
                return ResourceManager.GetString("TabHeader_GraphicalView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connected to Telematics.
        /// </summary>
        public static string Telematics_ConnectedToolTip {
            get {
                return ((string)(ResourceManager.GetString("Telematics_ConnectedToolTip", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not connected to Telematics.
        /// </summary>
        public static string Telematics_NotConnectedToolTip {
            get {
                return ((string)(ResourceManager.GetString("Telematics_NotConnectedToolTip", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trying to import &apos;{0}&apos; from command line.
        /// </summary>
        public static string Trying_to_import_0_from_command_line {
            get {
                // {0} takes the file path as received on the command line.
                return ResourceManager.GetString("Trying_to_import_0_from_command_line", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not process command line switch &apos;{0}&apos;..
        /// </summary>
        public static string UnknownCommand_0 {
            get {
                // {0} takes the switch text as received. The value ends in two dots, which is
                // preserved as written.
                return ResourceManager.GetString("UnknownCommand_0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Window_CloseButton_ToolTip {
            get {
                return ((string)(ResourceManager.GetString("Window_CloseButton_ToolTip", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximize.
        /// </summary>
        public static string Window_MaximizeButton_ToolTip {
            get {
                return ResourceManager.GetString("Window_MaximizeButton_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimize.
        /// </summary>
        public static string Window_MinimizeButton_ToolTip {
            get {
                return ((string)(ResourceManager.GetString("Window_MinimizeButton_ToolTip", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore Down.
        /// </summary>
        public static string Window_RestoreButton_ToolTip {
            get {
                return ((string)(ResourceManager.GetString("Window_RestoreButton_ToolTip", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (Read-only).
        /// </summary>
        public static string Window_Title_ReadOnly {
            get {
                // The parentheses are part of the value. Any separating space is added by the
                // caller when appending this to the window title.
                return ResourceManager.GetString("Window_Title_ReadOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Command_New.
        /// </summary>
        public static string New_project {
            get {
                // The id of the command that shows the new project page; the command line import runs it before importing.
                return ResourceManager.GetString("New_project", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project is opening....
        /// </summary>
        public static string ProjectIsOpening {
            get {
                return ResourceManager.GetString("ProjectIsOpening", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trying to open '{0}' ({1}) from command line.
        /// </summary>
        public static string Trying_to_open_0_from_command_line {
            get {
                // {0} takes the project id, {1} the project name.
                return ResourceManager.GetString("Trying_to_open_0_from_command_line", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local.
        /// </summary>
        public static string DisplayNameLocal {
            get {
                return ResourceManager.GetString("DisplayNameLocal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        public static string DisplayNameNetwork {
            get {
                return ResourceManager.GetString("DisplayNameNetwork", resourceCulture);
            }
        }
    }
}
