/*
 * Serves localized text by key: each static string property asks one shared ResourceManager for
 * the entry whose key equals the property's name, in resources embedded in the assembly that holds
 * this class. The manager is created on the first read of any string property or of
 * ResourceManager itself, then reused by every later lookup. Each lookup passes the shared
 * resourceCulture, so assigning Culture switches the language of all properties read afterwards,
 * process-wide; left null, each lookup uses the calling thread's current UI culture. Only the
 * manager is kept: strings are fetched fresh on every read, and a key with no entry comes back as
 * null.
 */
namespace Alrinor.Sprout.Windows.Components.Data.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        /// <summary>
        /// Shared by every string property and by the ResourceManager getter. It stays null until
        /// the first lookup and is never set back to null, so one manager serves the rest of the
        /// process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Passed as the culture argument of every GetString call in this class. Its default is
        /// null, which the manager reads as "use CultureInfo.CurrentUICulture at the moment of this
        /// call". While it stays null, threads with different UI cultures get different text from
        /// the same property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and empty because every member is static. Nothing outside
        /// this assembly can create an instance, and the attribute keeps the analyzer from flagging
        /// the constructor as never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        /// Kept out of default IntelliSense listings. It exposes the same manager the properties
        /// use, so code can look up keys through it directly. A direct GetString(key) call without
        /// a culture argument ignores the Culture override, so such callers must pass Culture
        /// themselves when the override matters.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creates the manager lazily: only the first read finds the field null, and every
                // later read goes straight to the return.
                if ((resourceMan == null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // resources, and typeof(Resources).Assembly names the assembly to search.
                    // Culture-specific text is then found in satellite assemblies through the
                    // manager's usual fallback. If no embedded resources match this base name,
                    // lookups throw MissingManifestResourceException instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.Data.Properties.Resources", typeof(Resources).Assembly);
                    // Building into a local first means the field only ever holds null or a fully
                    // constructed manager.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Overrides the lookup culture for every string property at once, because the backing
        /// field is static. With it set to fr-FR, for example, each getter tries fr-FR, then fr,
        /// then the neutral resources, and returns the first entry it finds.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until something assigns it; null means "follow the current UI
                // culture", not the invariant culture.
                return resourceCulture;
            }
            set {
                // There is no check and no change notification. The value applies from the next
                // property read on, on every thread, while strings already fetched keep the
                // language they were read in.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string property follows this shape: a getter only, a key literal identical to the
        /// property name, and a fresh lookup on each read. The literal and the resource entry name
        /// must stay in step for the property to return text; if they differ, it returns null.
        /// </summary>
        public static string ActionButtonText_Select {
            get {
                // If this is the first string read in the process, it also triggers creation of
                // the shared manager through the ResourceManager getter, so that first read costs
                // more than later ones.
                return ResourceManager.GetString("ActionButtonText_Select", resourceCulture);
            }
        }
        
        /// <summary>
        /// The manager matches keys case-sensitively here, because its IgnoreCase setting is left
        /// at false; the resource entry must use this exact mixed casing.
        /// </summary>
        public static string Aibot_DialogHeader_SelectImageData {
            get {
                return ResourceManager.GetString("Aibot_DialogHeader_SelectImageData", resourceCulture);
            }
        }
        
        /// <summary>
        /// When no culture in the fallback chain has this key, GetString returns null rather than
        /// the key itself, so callers that display, concatenate or measure the value have to handle
        /// null.
        /// </summary>
        public static string AllSupportedTypes {
            get {
                return ResourceManager.GetString("AllSupportedTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six AsciiDefaultExtension keys below are independent lookups that share only the
        /// manager and the culture. Another extension label needs both a new resource entry and a
        /// new property shaped like these.
        /// </summary>
        public static string AsciiDefaultExtension_ASC_DisplayText {
            get {
                return ResourceManager.GetString("AsciiDefaultExtension_ASC_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        /// No setter exists, so this text changes only through the resource data or through
        /// Culture, never by assignment from calling code.
        /// </summary>
        public static string AsciiDefaultExtension_CST_DisplayText {
            get {
                return ResourceManager.GetString("AsciiDefaultExtension_CST_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked case: with Culture null and a UI culture of fr-CA, the lookup tries fr-CA, then
        /// fr, then the neutral resources. If only the neutral entry exists, that text is returned.
        /// </summary>
        public static string AsciiDefaultExtension_CSV_DisplayText {
            get {
                return ResourceManager.GetString("AsciiDefaultExtension_CSV_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read calls into the manager again. The manager keeps the resource sets it has
        /// loaded between calls, so repeated reads of these labels do not load the embedded data
        /// from scratch.
        /// </summary>
        public static string AsciiDefaultExtension_PRN_DisplayText {
            get {
                return ResourceManager.GetString("AsciiDefaultExtension_PRN_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Similar names never share a value: each key resolves on its own, so a translation can
        /// exist for this one and be missing for its neighbors.
        /// </summary>
        public static string AsciiDefaultExtension_SSV_DisplayText {
            get {
                return ResourceManager.GetString("AsciiDefaultExtension_SSV_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read order among these properties does not matter. None depends on another having been
        /// read first, apart from manager creation, which is triggered by whichever read comes
        /// first.
        /// </summary>
        public static string AsciiDefaultExtension_TXT_DisplayText {
            get {
                return ResourceManager.GetString("AsciiDefaultExtension_TXT_DisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal has exactly the spelling of the property name. Any change to that
        /// spelling must also be made to the resource entry, or this getter starts returning null.
        /// </summary>
        public static string AsciiImpoort_SelectTemplateFirst {
            get {
                return ResourceManager.GetString("AsciiImpoort_SelectTemplateFirst", resourceCulture);
            }
        }
        
        /// <summary>
        /// GroupHeader and UploadingData keys come in pairs per target in this block. Each key is
        /// fetched on its own, so when one of a pair is untranslated it falls back through the
        /// cultures separately from its partner.
        /// </summary>
        public static string AutodeskBIM360_GroupHeader {
            get {
                return ResourceManager.GetString("AutodeskBIM360_GroupHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller that keeps the returned string keeps it in the language that was current at
        /// read time; only reading the property again picks up a later Culture change.
        /// </summary>
        public static string AutodeskBIM360_UploadingData {
            get {
                return ResourceManager.GetString("AutodeskBIM360_UploadingData", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter does not choose which target's header is shown; it only returns the stored
        /// text when some caller reads it.
        /// </summary>
        public static string BentleyProjectWise_GroupHeader {
            get {
                return ResourceManager.GetString("BentleyProjectWise_GroupHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// The culture is read from the static field at call time, so a Culture assignment made
        /// between reading the header above and this line affects only this one.
        /// </summary>
        public static string BentleyProjectWise_UploadingData {
            get {
                return ResourceManager.GetString("BentleyProjectWise_UploadingData", resourceCulture);
            }
        }
        
        /// <summary>
        /// Digits inside the key carry no meaning to the manager, which compares the whole key as
        /// plain text.
        /// </summary>
        public static string Bricsys247_GroupHeader {
            get {
                return ResourceManager.GetString("Bricsys247_GroupHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like its pair above, this key holds only text; no connection or upload state is kept
        /// anywhere in this class.
        /// </summary>
        public static string Bricsys247_UploadingData {
            get {
                return ResourceManager.GetString("Bricsys247_UploadingData", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter never throws for a missing key. It throws MissingManifestResourceException
        /// when the manager finds no resources at all for the base name, and
        /// InvalidOperationException when the entry exists but holds a non-string value.
        /// </summary>
        public static string BusyIndicator_ImportingData {
            get {
                return ResourceManager.GetString("BusyIndicator_ImportingData", resourceCulture);
            }
        }
        
        /// <summary>
        /// The words and underscores of the key are copied verbatim from the property name; the
        /// lookup does no normalization of underscores or case.
        /// </summary>
        public static string CurrentDirectoryController_Processing_subdirectories {
            get {
                return ResourceManager.GetString("CurrentDirectoryController_Processing_subdirectories", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the next one form a pair. Deciding which one to show is up to the caller,
        /// since this class only fetches whichever property is read.
        /// </summary>
        public static string Data_Export_ExceptionDataInfo {
            get {
                return ResourceManager.GetString("Data_Export_ExceptionDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NoErrorMessage variant is a separate entry, so its text can be translated
        /// independently of the general message above.
        /// </summary>
        public static string Data_Export_ExceptionDataInfo_NoErrorMessage {
            get {
                return ResourceManager.GetString("Data_Export_ExceptionDataInfo_NoErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NoDataInfo keys for export here and for import below are distinct, so their wording
        /// can differ per direction even in the same culture.
        /// </summary>
        public static string Data_Export_NoDataInfo {
            get {
                return ResourceManager.GetString("Data_Export_NoDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key that spells out a whole phrase is still only a lookup key; the returned value is
        /// whatever the stored entry holds, whatever the key's words say.
        /// </summary>
        public static string Data_Import_DataAuditInfo_IssuesAtImportMessage {
            get {
                return ResourceManager.GetString("Data_Import_DataAuditInfo_IssuesAtImportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Import and Export variants live under different keys, so changing the text for one
        /// direction leaves the other untouched.
        /// </summary>
        public static string Data_Import_ExceptionDataInfo {
            get {
                return ResourceManager.GetString("Data_Import_ExceptionDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read in a culture with no entry for this key, the value comes from the neutral
        /// resources, so one screen can show this string in a different language from its
        /// translated neighbors.
        /// </summary>
        public static string Data_Import_NoDataInfo {
            get {
                return ResourceManager.GetString("Data_Import_NoDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key stay identical even though the key literal continues onto
        /// the next line.
        /// </summary>
        public static string DbxExportOptionsView_ErrorMessage_Please_select_at_least_one_export_option {
            get {
                // Both literals are constants, so the concatenation is evaluated before the
                // program runs. The resulting key equals the property name, and each read passes
                // that full key with no runtime string building.
                return ResourceManager.GetString("DbxExportOptionsView_ErrorMessage_Please_select_at_least_one_export_option" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label and ToolTip keys for the same option are stored apart, so a culture can supply one
        /// without the other; the missing one is then taken from the next culture in the fallback
        /// chain.
        /// </summary>
        public static string DbxImportOptions_DataContent_Automatically {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_Automatically", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tooltip text is fetched only when this getter is read. A view bound to it performs one
        /// lookup per read rather than holding a copy in this class.
        /// </summary>
        public static string DbxImportOptions_DataContent_Automatically_ToolTip {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_Automatically_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each DataContent choice in this block has its own label key. The set of choices is not
        /// listed anywhere in this class, so it cannot be enumerated from here.
        /// </summary>
        public static string DbxImportOptions_DataContent_ExcludeReferencedGnssFiles {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_ExcludeReferencedGnssFiles", resourceCulture);
            }
        }
        
        /// <summary>
        /// This ToolTip entry is looked up by its full key, including the suffix; dropping the
        /// suffix would return the label entry above instead.
        /// </summary>
        public static string DbxImportOptions_DataContent_ExcludeReferencedGnssFiles_ToolTip {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_ExcludeReferencedGnssFiles_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Only and Exclude choices are separate keys with no link between them; nothing here
        /// keeps them mutually exclusive.
        /// </summary>
        public static string DbxImportOptions_DataContent_OnlyReferencedGnssFiles {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_OnlyReferencedGnssFiles", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same culture is used for this tooltip as for its label, but each can still resolve
        /// at a different fallback level if only one is translated.
        /// </summary>
        public static string DbxImportOptions_DataContent_OnlyReferencedGnssFiles_ToolTip {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_OnlyReferencedGnssFiles_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The group's Title and ToolTip sit beside the option keys but share no state with them
        /// beyond the manager and the culture.
        /// </summary>
        public static string DbxImportOptions_DataContent_Title {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Group-level and option-level tooltips are distinct entries. Editing this one leaves the
        /// per-option tooltips above unchanged.
        /// </summary>
        public static string DbxImportOptions_DataContent_ToolTip {
            get {
                return ResourceManager.GetString("DbxImportOptions_DataContent_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter reads resourceCulture at call time, not when the class is loaded, so a label
        /// fetched before Culture is set stays in the earlier language.
        /// </summary>
        public static string DefaultFileExtension_Label {
            get {
                return ResourceManager.GetString("DefaultFileExtension_Label", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and FileDetail_Name further down are separate entries; they can hold different
        /// text even though their names end alike.
        /// </summary>
        public static string DirectoryViewModel_FileDetails_Name {
            get {
                return ResourceManager.GetString("DirectoryViewModel_FileDetails_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// FirstName, LastName and SendTo are three distinct entries. A form showing all three
        /// performs three separate lookups, each with the same Culture.
        /// </summary>
        public static string ExchangeExport_FirstName {
            get {
                return ResourceManager.GetString("ExchangeExport_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Header keys like this one are plain strings to the manager and get no special handling
        /// compared with message or tooltip keys.
        /// </summary>
        public static string ExchangeExport_Header {
            get {
                return ResourceManager.GetString("ExchangeExport_Header", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns only the label text; no person data passes through this class.
        /// </summary>
        public static string ExchangeExport_LastName {
            get {
                return ResourceManager.GetString("ExchangeExport_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read re-enters the manager, so this label is never stale relative to Culture at the
        /// moment it is read.
        /// </summary>
        public static string ExchangeExport_SendTo {
            get {
                return ResourceManager.GetString("ExchangeExport_SendTo", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExportNodeView_Header and ExportNodeView_NotConnectedText are fetched independently, so
        /// one can be read without the other ever being loaded.
        /// </summary>
        public static string ExportNodeView_Header {
            get {
                return ResourceManager.GetString("ExportNodeView_Header", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter reads no connection state; it returns the same stored text whatever the
        /// connection status is.
        /// </summary>
        public static string ExportNodeView_NotConnectedText {
            get {
                return ResourceManager.GetString("ExportNodeView_NotConnectedText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ExportOptions keys that follow form the largest group here, but the grouping exists
        /// only in the names; the manager sees one flat set of keys.
        /// </summary>
        public static string ExportOptions_AdditionalAttributes {
            get {
                return ResourceManager.GetString("ExportOptions_AdditionalAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Compound names map to one key each; the manager does not split on underscores or look up
        /// partial names.
        /// </summary>
        public static string ExportOptions_AntennaHeightsAndOffsets {
            get {
                return ResourceManager.GetString("ExportOptions_AntennaHeightsAndOffsets", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns null, not an exception, if a resource file for the current culture lacks this
        /// key and the neutral resources lack it too.
        /// </summary>
        public static string ExportOptions_Baseline {
            get {
                return ResourceManager.GetString("ExportOptions_Baseline", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GNSS constellation labels (BeiDou, Galileo, GLONASS, GPS, QZSS) sit at separate
        /// places in this block; only their shared ExportOptions prefix groups them.
        /// </summary>
        public static string ExportOptions_BeiDou {
            get {
                return ResourceManager.GetString("ExportOptions_BeiDou", resourceCulture);
            }
        }
        
        /// <summary>
        /// Code and the Code-prefixed keys after it are independent entries, and no prefix lookup
        /// exists: reading Code never yields CodeGroup text.
        /// </summary>
        public static string ExportOptions_Code {
            get {
                return ResourceManager.GetString("ExportOptions_Code", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, this is read-only and static; tests that need different text
        /// have to change Culture or the resource data, not this property.
        /// </summary>
        public static string ExportOptions_CodeAttributes {
            get {
                return ResourceManager.GetString("ExportOptions_CodeAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is case-sensitive, so an entry stored with different capitalization of
        /// Description would not be found.
        /// </summary>
        public static string ExportOptions_CodeDescription {
            get {
                return ResourceManager.GetString("ExportOptions_CodeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing links this label to any code-group data; the class holds text only.
        /// </summary>
        public static string ExportOptions_CodeGroup {
            get {
                return ResourceManager.GetString("ExportOptions_CodeGroup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Repeated reads return equal strings for an unchanged culture, but a caller should not
        /// rely on getting the same instance back.
        /// </summary>
        public static string ExportOptions_CodeInformation {
            get {
                return ResourceManager.GetString("ExportOptions_CodeInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned label does not list or validate compression choices; that data is not kept
        /// here.
        /// </summary>
        public static string ExportOptions_CompressionType {
            get {
                return ResourceManager.GetString("ExportOptions_CompressionType", resourceCulture);
            }
        }
        
        /// <summary>
        /// CoordinateClass, CoordinateQuality and CoordinateType are three separate keys that
        /// resolve independently, even when read one after another.
        /// </summary>
        public static string ExportOptions_CoordinateClass {
            get {
                return ResourceManager.GetString("ExportOptions_CoordinateClass", resourceCulture);
            }
        }
        
        public static string ExportOptions_CoordinateQuality {
            get {
                return ResourceManager.GetString("ExportOptions_CoordinateQuality", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and FileDetail_CoordinateType further down can hold different text; they share
        /// no entry.
        /// </summary>
        public static string ExportOptions_CoordinateType {
            get {
                return ResourceManager.GetString("ExportOptions_CoordinateType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fallback applies per key: if the active culture has this entry but not its neighbors,
        /// the neighbors come from the neutral resources while this one stays translated.
        /// </summary>
        public static string ExportOptions_Covariance {
            get {
                return ResourceManager.GetString("ExportOptions_Covariance", resourceCulture);
            }
        }
        
        /// <summary>
        /// CreateDirectory, CreateFileTiling and CreateZipFile are unrelated lookups. Nothing here
        /// enforces any combination of the options they label.
        /// </summary>
        public static string ExportOptions_CreateDirectory {
            get {
                return ResourceManager.GetString("ExportOptions_CreateDirectory", resourceCulture);
            }
        }
        
        public static string ExportOptions_CreateFileTiling {
            get {
                return ResourceManager.GetString("ExportOptions_CreateFileTiling", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only label text comes back; no archive is created or inspected by reading this property.
        /// </summary>
        public static string ExportOptions_CreateZipFile {
            get {
                return ResourceManager.GetString("ExportOptions_CreateZipFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only. Any date or time formatting that goes with it belongs to the caller's
        /// own culture handling, not to this lookup.
        /// </summary>
        public static string ExportOptions_DateTime {
            get {
                return ResourceManager.GetString("ExportOptions_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// The group label and its two choice labels below are three keys resolved separately.
        /// </summary>
        public static string ExportOptions_Dimension {
            get {
                return ResourceManager.GetString("ExportOptions_Dimension", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because each choice key falls back on its own, a partly translated culture can show the
        /// Dimension label in one language and the 2D or 3D choice in another.
        /// </summary>
        public static string ExportOptions_Dimension_2D {
            get {
                return ResourceManager.GetString("ExportOptions_Dimension_2D", resourceCulture);
            }
        }
        
        public static string ExportOptions_Dimension_3D {
            get {
                return ResourceManager.GetString("ExportOptions_Dimension_3D", resourceCulture);
            }
        }
        
        /// <summary>
        /// DimensionKind is a different key from Dimension above, and reading one never returns the
        /// other's text.
        /// </summary>
        public static string ExportOptions_DimensionKind {
            get {
                return ResourceManager.GetString("ExportOptions_DimensionKind", resourceCulture);
            }
        }
        
        /// <summary>
        /// EmptySeparator and SpaceSeparator further down are separate entries; this getter returns
        /// display text, not a separator character to insert into output.
        /// </summary>
        public static string ExportOptions_EmptySeparator {
            get {
                return ResourceManager.GetString("ExportOptions_EmptySeparator", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each getter is independent of call order and of every other getter; reading this one
        /// first simply creates the manager, as any other first read would.
        /// </summary>
        public static string ExportOptions_EpochInformation {
            get {
                return ResourceManager.GetString("ExportOptions_EpochInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErrorEllipses and RelativeErrorEllipses are distinct keys, so neither text is derived
        /// from the other.
        /// </summary>
        public static string ExportOptions_ErrorEllipses {
            get {
                return ResourceManager.GetString("ExportOptions_ErrorEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        /// Underscores in the key must match the resource entry exactly; the key text is used
        /// verbatim.
        /// </summary>
        public static string ExportOptions_Export_ClosedLine_Area {
            get {
                return ResourceManager.GetString("ExportOptions_Export_ClosedLine_Area", resourceCulture);
            }
        }
        
        /// <summary>
        /// This label is separate from the SplineExportKind choice labels further down.
        /// </summary>
        public static string ExportOptions_Export_Splines {
            get {
                return ResourceManager.GetString("ExportOptions_Export_Splines", resourceCulture);
            }
        }
        
        /// <summary>
        /// Export and import settings headers are separate keys, so each direction can be renamed
        /// without touching the other.
        /// </summary>
        public static string ExportOptions_ExportSettings {
            get {
                return ResourceManager.GetString("ExportOptions_ExportSettings", resourceCulture);
            }
        }
        
        public static string ExportOptions_FileHandling {
            get {
                return ResourceManager.GetString("ExportOptions_FileHandling", resourceCulture);
            }
        }
        
        /// <summary>
        /// FileHeight and FileWidth are label keys only; no size values are stored or checked here.
        /// </summary>
        public static string ExportOptions_FileHeight {
            get {
                return ResourceManager.GetString("ExportOptions_FileHeight", resourceCulture);
            }
        }
        
        public static string ExportOptions_FileSampling {
            get {
                return ResourceManager.GetString("ExportOptions_FileSampling", resourceCulture);
            }
        }
        
        /// <summary>
        /// The unit in the name is part of the key only; this class performs no size computation or
        /// unit conversion.
        /// </summary>
        public static string ExportOptions_FileSizeInMB {
            get {
                return ResourceManager.GetString("ExportOptions_FileSizeInMB", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text for the pixel-size label, fetched independently of the MB label above, so a
        /// culture can translate one and fall back on the other.
        /// </summary>
        public static string ExportOptions_FileSizeInPixels {
            get {
                return ResourceManager.GetString("ExportOptions_FileSizeInPixels", resourceCulture);
            }
        }
        
        public static string ExportOptions_FileWidth {
            get {
                return ResourceManager.GetString("ExportOptions_FileWidth", resourceCulture);
            }
        }
        
        /// <summary>
        /// FreeCoding and ThematicalCoding are separate entries; this class does nothing to keep
        /// them apart beyond having distinct keys.
        /// </summary>
        public static string ExportOptions_FreeCoding {
            get {
                return ResourceManager.GetString("ExportOptions_FreeCoding", resourceCulture);
            }
        }
        
        public static string ExportOptions_Galileo {
            get {
                return ResourceManager.GetString("ExportOptions_Galileo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup is the same for short keys like this one as for long ones: exact,
        /// case-sensitive, whole-string matching.
        /// </summary>
        public static string ExportOptions_GemFile {
            get {
                return ResourceManager.GetString("ExportOptions_GemFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text only; no image or georeference data passes through this class.
        /// </summary>
        public static string ExportOptions_GeoreferencedImages {
            get {
                return ResourceManager.GetString("ExportOptions_GeoreferencedImages", resourceCulture);
            }
        }
        
        public static string ExportOptions_GLONASS {
            get {
                return ResourceManager.GetString("ExportOptions_GLONASS", resourceCulture);
            }
        }
        
        public static string ExportOptions_GPS {
            get {
                return ResourceManager.GetString("ExportOptions_GPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Height-related labels appear under several prefixes in this class; each prefix forms a
        /// distinct key, and none inherits text from another.
        /// </summary>
        public static string ExportOptions_HeightMode {
            get {
                return ResourceManager.GetString("ExportOptions_HeightMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key name that reads like an instruction is still only a lookup key; reading it changes
        /// no settings.
        /// </summary>
        public static string ExportOptions_IgnoreWindows {
            get {
                return ResourceManager.GetString("ExportOptions_IgnoreWindows", resourceCulture);
            }
        }
        
        public static string ExportOptions_ImageFormat {
            get {
                return ResourceManager.GetString("ExportOptions_ImageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// This tooltip and ImportOptions_Images_HeightKind_Tooltip further down are different
        /// keys, so export and import can show different help text.
        /// </summary>
        public static string ExportOptions_Images_HeightKind_Tooltip {
            get {
                return ResourceManager.GetString("ExportOptions_Images_HeightKind_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Include keys here resolve separately; none implies the others are present in a
        /// given culture.
        /// </summary>
        public static string ExportOptions_IncludeAlignments {
            get {
                return ResourceManager.GetString("ExportOptions_IncludeAlignments", resourceCulture);
            }
        }
        
        public static string ExportOptions_IncludeInfrastructures {
            get {
                return ResourceManager.GetString("ExportOptions_IncludeInfrastructures", resourceCulture);
            }
        }
        
        public static string ExportOptions_IncludeMaterialLayers {
            get {
                return ResourceManager.GetString("ExportOptions_IncludeMaterialLayers", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short single-word keys such as Length must not collide with other entries in the same
        /// resource set, since each key maps to exactly one value there.
        /// </summary>
        public static string ExportOptions_Length {
            get {
                return ResourceManager.GetString("ExportOptions_Length", resourceCulture);
            }
        }
        
        /// <summary>
        /// The group label and its Lines and Polylines choices are three separate entries, resolved
        /// per key through the culture fallback.
        /// </summary>
        public static string ExportOptions_Line_Areas_as {
            get {
                return ResourceManager.GetString("ExportOptions_Line_Areas_as", resourceCulture);
            }
        }
        
        public static string ExportOptions_Line_Areas_as_Lines {
            get {
                return ResourceManager.GetString("ExportOptions_Line_Areas_as_Lines", resourceCulture);
            }
        }
        
        public static string ExportOptions_Line_Areas_as_Polylines {
            get {
                return ResourceManager.GetString("ExportOptions_Line_Areas_as_Polylines", resourceCulture);
            }
        }
        
        /// <summary>
        /// LinesAreas is a different key from the Line_Areas_as group above; they share no text.
        /// </summary>
        public static string ExportOptions_LinesAreas {
            get {
                return ResourceManager.GetString("ExportOptions_LinesAreas", resourceCulture);
            }
        }
        
        public static string ExportOptions_MovingEpochs {
            get {
                return ResourceManager.GetString("ExportOptions_MovingEpochs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label only: no tile count is stored or validated in this class.
        /// </summary>
        public static string ExportOptions_NumberOfTiles {
            get {
                return ResourceManager.GetString("ExportOptions_NumberOfTiles", resourceCulture);
            }
        }
        
        /// <summary>
        /// Point and Points are distinct keys, so singular and plural labels can be translated
        /// separately.
        /// </summary>
        public static string ExportOptions_Point {
            get {
                return ResourceManager.GetString("ExportOptions_Point", resourceCulture);
            }
        }
        
        public static string ExportOptions_PointAnnotations {
            get {
                return ResourceManager.GetString("ExportOptions_PointAnnotations", resourceCulture);
            }
        }
        
        /// <summary>
        /// PointRoles here and the LandXml PointRoleSelectionKind labels further down are separate
        /// keys; none of them reads another.
        /// </summary>
        public static string ExportOptions_PointRoles {
            get {
                return ResourceManager.GetString("ExportOptions_PointRoles", resourceCulture);
            }
        }
        
        public static string ExportOptions_Points {
            get {
                return ResourceManager.GetString("ExportOptions_Points", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other constellation labels, this entry is looked up alone; adding a system
        /// needs a new entry and a new property.
        /// </summary>
        public static string ExportOptions_QZSS {
            get {
                return ResourceManager.GetString("ExportOptions_QZSS", resourceCulture);
            }
        }
        
        public static string ExportOptions_RelativeErrorEllipses {
            get {
                return ResourceManager.GetString("ExportOptions_RelativeErrorEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        /// An entry that exists but is not a string would make this getter throw
        /// InvalidOperationException instead of returning null.
        /// </summary>
        public static string ExportOptions_Reliability {
            get {
                return ResourceManager.GetString("ExportOptions_Reliability", resourceCulture);
            }
        }
        
        public static string ExportOptions_SatelliteSystems {
            get {
                return ResourceManager.GetString("ExportOptions_SatelliteSystems", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long descriptive keys cost the same to look up as short ones; the manager hashes the
        /// whole key.
        /// </summary>
        public static string ExportOptions_ScaleFactorAndConvergenceAngle {
            get {
                return ResourceManager.GetString("ExportOptions_ScaleFactorAndConvergenceAngle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns stored text only; nothing about how tracks are split into files is kept here.
        /// </summary>
        public static string ExportOptions_SeparateFilesForTracks {
            get {
                return ResourceManager.GetString("ExportOptions_SeparateFilesForTracks", resourceCulture);
            }
        }
        
        /// <summary>
        /// This SortBy label is separate from the SkiAsciiExportOptions SortBy choices further
        /// down.
        /// </summary>
        public static string ExportOptions_SortBy {
            get {
                return ResourceManager.GetString("ExportOptions_SortBy", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is looked up independently of EmptySeparator; a culture can translate either
        /// one alone.
        /// </summary>
        public static string ExportOptions_SpaceSeparator {
            get {
                return ResourceManager.GetString("ExportOptions_SpaceSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each spline export choice (Arc, LineSegment, Spline) has its own key. Nothing here maps
        /// these labels to values, so their order on screen is up to the caller.
        /// </summary>
        public static string ExportOptions_SplineExportKind_Arc {
            get {
                return ResourceManager.GetString("ExportOptions_SplineExportKind_Arc", resourceCulture);
            }
        }
        
        public static string ExportOptions_SplineExportKind_LineSegment {
            get {
                return ResourceManager.GetString("ExportOptions_SplineExportKind_LineSegment", resourceCulture);
            }
        }
        
        public static string ExportOptions_SplineExportKind_Spline {
            get {
                return ResourceManager.GetString("ExportOptions_SplineExportKind_Spline", resourceCulture);
            }
        }
        
        /// <summary>
        /// StandardDeviation is a label key only; no statistics are computed in this class.
        /// </summary>
        public static string ExportOptions_StandardDeviation {
            get {
                return ResourceManager.GetString("ExportOptions_StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Stylesheet keys are read one at a time; a view showing all three makes three
        /// lookups.
        /// </summary>
        public static string ExportOptions_Stylesheet_Description {
            get {
                return ResourceManager.GetString("ExportOptions_Stylesheet_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is whatever is stored; this class does no checks on file extensions.
        /// </summary>
        public static string ExportOptions_Stylesheet_Extension {
            get {
                return ResourceManager.GetString("ExportOptions_Stylesheet_Extension", resourceCulture);
            }
        }
        
        /// <summary>
        /// XsltFile here and the XsltStylesheetExportOptionsViewModel keys at the end are
        /// independent entries.
        /// </summary>
        public static string ExportOptions_Stylesheet_XsltFile {
            get {
                return ResourceManager.GetString("ExportOptions_Stylesheet_XsltFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every lookup here passes the culture explicitly, so this text never depends on the
        /// culture in effect when the manager was created.
        /// </summary>
        public static string ExportOptions_SurfaceAsDtm {
            get {
                return ResourceManager.GetString("ExportOptions_SurfaceAsDtm", resourceCulture);
            }
        }
        
        public static string ExportOptions_ThematicalCoding {
            get {
                return ResourceManager.GetString("ExportOptions_ThematicalCoding", resourceCulture);
            }
        }
        
        /// <summary>
        /// TileHeight, TileWidth and TileSizeInPixels are separate labels with no values behind
        /// them in this class.
        /// </summary>
        public static string ExportOptions_TileHeight {
            get {
                return ResourceManager.GetString("ExportOptions_TileHeight", resourceCulture);
            }
        }
        
        public static string ExportOptions_TileSizeInPixels {
            get {
                return ResourceManager.GetString("ExportOptions_TileSizeInPixels", resourceCulture);
            }
        }
        
        public static string ExportOptions_TileWidth {
            get {
                return ResourceManager.GetString("ExportOptions_TileWidth", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only; reading it changes no rendering state.
        /// </summary>
        public static string ExportOptions_TransparentBackground {
            get {
                return ResourceManager.GetString("ExportOptions_TransparentBackground", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Version key and GsiExportOptions_Version further down are different entries that
        /// can carry different wording.
        /// </summary>
        public static string ExportOptions_Version {
            get {
                return ResourceManager.GetString("ExportOptions_Version", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ExportOptionsLandXml keys form their own group by name only; they share the manager
        /// and culture with every other key.
        /// </summary>
        public static string ExportOptionsLandXml_CodeAndDescription {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_CodeAndDescription", resourceCulture);
            }
        }
        
        public static string ExportOptionsLandXml_CodeExpression {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_CodeExpression", resourceCulture);
            }
        }
        
        /// <summary>
        /// FlyoutTitle keys are separate from the expression labels they sit beside, so a title can
        /// be translated without its label.
        /// </summary>
        public static string ExportOptionsLandXml_CodeExpressionFlyoutTitle {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_CodeExpressionFlyoutTitle", resourceCulture);
            }
        }
        
        public static string ExportOptionsLandXml_DescriptionExpression {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_DescriptionExpression", resourceCulture);
            }
        }
        
        public static string ExportOptionsLandXml_DescriptionExpressionFlyoutTitle {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_DescriptionExpressionFlyoutTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text; whether simplified output is produced is not decided by anything in this
        /// class.
        /// </summary>
        public static string ExportOptionsLandXml_ExportSimplified {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_ExportSimplified", resourceCulture);
            }
        }
        
        public static string ExportOptionsLandXml_ExpressionFlyoutToolTip {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_ExpressionFlyoutToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// FieldSeparator returns display text, not a separator character for output.
        /// </summary>
        public static string ExportOptionsLandXml_FieldSeparator {
            get {
                return ResourceManager.GetString("ExportOptionsLandXml_FieldSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter checks nothing on disk; it only returns the stored message text.
        /// </summary>
        public static string ExportView_Directory_Not_Found {
            get {
                return ResourceManager.GetString("ExportView_Directory_Not_Found", resourceCulture);
            }
        }
        
        public static string ExportView_Export {
            get {
                return ResourceManager.GetString("ExportView_Export", resourceCulture);
            }
        }
        
        /// <summary>
        /// A message key fetched at the moment of a failure comes back in the culture current at
        /// that moment, which may differ from the language of text read earlier.
        /// </summary>
        public static string ExportView_Export_Failed {
            get {
                return ResourceManager.GetString("ExportView_Export_Failed", resourceCulture);
            }
        }
        
        public static string ExportView_Exporting {
            get {
                return ResourceManager.GetString("ExportView_Exporting", resourceCulture);
            }
        }
        
        public static string ExportView_Extension {
            get {
                return ResourceManager.GetString("ExportView_Extension", resourceCulture);
            }
        }
        
        /// <summary>
        /// This and ExportViewModel_Directory_already_exists are separate messages; each is fetched
        /// alone and checks nothing itself.
        /// </summary>
        public static string ExportView_File_already_exists {
            get {
                return ResourceManager.GetString("ExportView_File_already_exists", resourceCulture);
            }
        }
        
        public static string ExportView_FileGrid_Header {
            get {
                return ResourceManager.GetString("ExportView_FileGrid_Header", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property needs no network; the text comes from the local assembly or its
        /// satellite assemblies.
        /// </summary>
        public static string ExportView_NetworkAccess_Interrupted_DuringExport {
            get {
                return ResourceManager.GetString("ExportView_NetworkAccess_Interrupted_DuringExport", resourceCulture);
            }
        }
        
        public static string ExportView_OutputType {
            get {
                return ResourceManager.GetString("ExportView_OutputType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Dialog header keys are ordinary entries; this getter opens no dialog.
        /// </summary>
        public static string ExportViewModel_DialogHeader_Select_destination_for_export {
            get {
                return ResourceManager.GetString("ExportViewModel_DialogHeader_Select_destination_for_export", resourceCulture);
            }
        }
        
        public static string ExportViewModel_Directory_already_exists {
            get {
                return ResourceManager.GetString("ExportViewModel_Directory_already_exists", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is handed back as stored; any joining with a file name is left to the
        /// caller.
        /// </summary>
        public static string ExportViewModel_ExportFilename_Prefix_Selection {
            get {
                return ResourceManager.GetString("ExportViewModel_ExportFilename_Prefix_Selection", resourceCulture);
            }
        }
        
        public static string ExportViewModel_RequiresMasterTransformationSet {
            get {
                return ResourceManager.GetString("ExportViewModel_RequiresMasterTransformationSet", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key whose name ends in a word fragment still must match the resource entry exactly,
        /// character for character.
        /// </summary>
        public static string ExportViewModel_StartExport_Unknown_file {
            get {
                return ResourceManager.GetString("ExportViewModel_StartExport_Unknown_file", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FileDetail keys that follow label file properties. Each is a separate lookup, and
        /// none carries file data.
        /// </summary>
        public static string FileDetail_AngularUnit {
            get {
                return ResourceManager.GetString("FileDetail_AngularUnit", resourceCulture);
            }
        }
        
        public static string FileDetail_Application {
            get {
                return ResourceManager.GetString("FileDetail_Application", resourceCulture);
            }
        }
        
        public static string FileDetail_ApplicationSource {
            get {
                return ResourceManager.GetString("FileDetail_ApplicationSource", resourceCulture);
            }
        }
        
        /// <summary>
        /// Author, Company and CreatedBy are three independent label keys; no personal data is
        /// stored in this class.
        /// </summary>
        public static string FileDetail_Author {
            get {
                return ResourceManager.GetString("FileDetail_Author", resourceCulture);
            }
        }
        
        public static string FileDetail_CADFilesAttached {
            get {
                return ResourceManager.GetString("FileDetail_CADFilesAttached", resourceCulture);
            }
        }
        
        public static string FileDetail_CompactObservationFile {
            get {
                return ResourceManager.GetString("FileDetail_CompactObservationFile", resourceCulture);
            }
        }
        
        public static string FileDetail_Company {
            get {
                return ResourceManager.GetString("FileDetail_Company", resourceCulture);
            }
        }
        
        public static string FileDetail_CoordinateSystem {
            get {
                return ResourceManager.GetString("FileDetail_CoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        /// FileDetail_CoordinateType and ExportOptions_CoordinateType are different keys, so their
        /// labels can diverge.
        /// </summary>
        public static string FileDetail_CoordinateType {
            get {
                return ResourceManager.GetString("FileDetail_CoordinateType", resourceCulture);
            }
        }
        
        public static string FileDetail_CreatedBy {
            get {
                return ResourceManager.GetString("FileDetail_CreatedBy", resourceCulture);
            }
        }
        
        public static string FileDetail_DataSetDescription {
            get {
                return ResourceManager.GetString("FileDetail_DataSetDescription", resourceCulture);
            }
        }
        
        public static string FileDetail_DataSetName {
            get {
                return ResourceManager.GetString("FileDetail_DataSetName", resourceCulture);
            }
        }
        
        public static string FileDetail_Ellipsoidal {
            get {
                return ResourceManager.GetString("FileDetail_Ellipsoidal", resourceCulture);
            }
        }
        
        /// <summary>
        /// Format and FormatVersion resolve separately, so the version label can fall back while
        /// the format label is translated.
        /// </summary>
        public static string FileDetail_Format {
            get {
                return ResourceManager.GetString("FileDetail_Format", resourceCulture);
            }
        }
        
        public static string FileDetail_FormatVersion {
            get {
                return ResourceManager.GetString("FileDetail_FormatVersion", resourceCulture);
            }
        }
        
        public static string FileDetail_Georeferenced {
            get {
                return ResourceManager.GetString("FileDetail_Georeferenced", resourceCulture);
            }
        }
        
        public static string FileDetail_Grid {
            get {
                return ResourceManager.GetString("FileDetail_Grid", resourceCulture);
            }
        }
        
        public static string FileDetail_JobDescription {
            get {
                return ResourceManager.GetString("FileDetail_JobDescription", resourceCulture);
            }
        }
        
        public static string FileDetail_JobName {
            get {
                return ResourceManager.GetString("FileDetail_JobName", resourceCulture);
            }
        }
        
        /// <summary>
        /// This label and FileViewModel_LastWriteTime are distinct entries even if their meanings
        /// overlap.
        /// </summary>
        public static string FileDetail_LastModified {
            get {
                return ResourceManager.GetString("FileDetail_LastModified", resourceCulture);
            }
        }
        
        public static string FileDetail_LevelObservationFile {
            get {
                return ResourceManager.GetString("FileDetail_LevelObservationFile", resourceCulture);
            }
        }
        
        public static string FileDetail_LinearUnit {
            get {
                return ResourceManager.GetString("FileDetail_LinearUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// MeasureEndTime and MeasureStartTime are separate keys; no times are stored or compared
        /// here.
        /// </summary>
        public static string FileDetail_MeasureEndTime {
            get {
                return ResourceManager.GetString("FileDetail_MeasureEndTime", resourceCulture);
            }
        }
        
        public static string FileDetail_MeasureStartTime {
            get {
                return ResourceManager.GetString("FileDetail_MeasureStartTime", resourceCulture);
            }
        }
        
        public static string FileDetail_Name {
            get {
                return ResourceManager.GetString("FileDetail_Name", resourceCulture);
            }
        }
        
        public static string FileDetail_NavigationFile {
            get {
                return ResourceManager.GetString("FileDetail_NavigationFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text from FileDetail_No and FileDetail_Yes changes with culture, so comparing it against
        /// a fixed literal matches in only one language.
        /// </summary>
        public static string FileDetail_No {
            get {
                return ResourceManager.GetString("FileDetail_No", resourceCulture);
            }
        }
        
        public static string FileDetail_ObservationFile {
            get {
                return ResourceManager.GetString("FileDetail_ObservationFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only; no version number is read or parsed here.
        /// </summary>
        public static string FileDetail_RinexVersion {
            get {
                return ResourceManager.GetString("FileDetail_RinexVersion", resourceCulture);
            }
        }
        
        public static string FileDetail_SatelliteSystem {
            get {
                return ResourceManager.GetString("FileDetail_SatelliteSystem", resourceCulture);
            }
        }
        
        public static string FileDetail_Sensor {
            get {
                return ResourceManager.GetString("FileDetail_Sensor", resourceCulture);
            }
        }
        
        public static string FileDetail_ShapeType {
            get {
                return ResourceManager.GetString("FileDetail_ShapeType", resourceCulture);
            }
        }
        
        public static string FileDetail_Size {
            get {
                return ResourceManager.GetString("FileDetail_Size", resourceCulture);
            }
        }
        
        public static string FileDetail_TPSObservationFile {
            get {
                return ResourceManager.GetString("FileDetail_TPSObservationFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Undefined and Unknown are separate entries, so each can carry its own wording in every
        /// culture.
        /// </summary>
        public static string FileDetail_Undefined {
            get {
                return ResourceManager.GetString("FileDetail_Undefined", resourceCulture);
            }
        }
        
        public static string FileDetail_Unit {
            get {
                return ResourceManager.GetString("FileDetail_Unit", resourceCulture);
            }
        }
        
        public static string FileDetail_Unknown {
            get {
                return ResourceManager.GetString("FileDetail_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// FileDetail_Version is not the same key as ExportOptions_Version or
        /// GsiExportOptions_Version; all three resolve independently.
        /// </summary>
        public static string FileDetail_Version {
            get {
                return ResourceManager.GetString("FileDetail_Version", resourceCulture);
            }
        }
        
        public static string FileDetail_Yes {
            get {
                return ResourceManager.GetString("FileDetail_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short generic keys like FileName are scoped by the base name, so they cannot collide
        /// with same-named keys in other assemblies' resources.
        /// </summary>
        public static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four FileViewModel time and type labels are fetched one by one; a grid header row
        /// built from them makes one lookup per column.
        /// </summary>
        public static string FileViewModel_CreationTime {
            get {
                return ResourceManager.GetString("FileViewModel_CreationTime", resourceCulture);
            }
        }
        
        public static string FileViewModel_File {
            get {
                return ResourceManager.GetString("FileViewModel_File", resourceCulture);
            }
        }
        
        public static string FileViewModel_LastAccessTime {
            get {
                return ResourceManager.GetString("FileViewModel_LastAccessTime", resourceCulture);
            }
        }
        
        public static string FileViewModel_LastWriteTime {
            get {
                return ResourceManager.GetString("FileViewModel_LastWriteTime", resourceCulture);
            }
        }
        
        public static string FileViewModel_Type {
            get {
                return ResourceManager.GetString("FileViewModel_Type", resourceCulture);
            }
        }
        
        /// <summary>
        /// The manager does no fuzzy or prefix matching, so a key that differs from the entry by a
        /// single letter returns null.
        /// </summary>
        public static string FilteType_AsciiTemplate {
            get {
                return ResourceManager.GetString("FilteType_AsciiTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GsiExportOptions keys share only their prefix; each is an entry of its own.
        /// </summary>
        public static string GsiExportOptions_AdjustSlopeDistancebyGeometricPPM {
            get {
                return ResourceManager.GetString("GsiExportOptions_AdjustSlopeDistancebyGeometricPPM", resourceCulture);
            }
        }
        
        public static string GsiExportOptions_Format {
            get {
                return ResourceManager.GetString("GsiExportOptions_Format", resourceCulture);
            }
        }
        
        public static string GsiExportOptions_IncludeSignOfCodeInformation {
            get {
                return ResourceManager.GetString("GsiExportOptions_IncludeSignOfCodeInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToolTip_Format is a separate key from the Format label above, so the label can exist
        /// without its help text and the reverse.
        /// </summary>
        public static string GsiExportOptions_ToolTip_Format {
            get {
                return ResourceManager.GetString("GsiExportOptions_ToolTip_Format", resourceCulture);
            }
        }
        
        public static string GsiExportOptions_Version {
            get {
                return ResourceManager.GetString("GsiExportOptions_Version", resourceCulture);
            }
        }
        
        /// <summary>
        /// Header keys here are unrelated to the ExportOptions headers; each prefix names a
        /// different entry.
        /// </summary>
        public static string Header_DEMSampling {
            get {
                return ResourceManager.GetString("Header_DEMSampling", resourceCulture);
            }
        }
        
        public static string Header_Export {
            get {
                return ResourceManager.GetString("Header_Export", resourceCulture);
            }
        }
        
        public static string Header_ExportAsciiTemplate {
            get {
                return ResourceManager.GetString("Header_ExportAsciiTemplate", resourceCulture);
            }
        }
        
        public static string Header_ImagePreview {
            get {
                return ResourceManager.GetString("Header_ImagePreview", resourceCulture);
            }
        }
        
        public static string Header_ImportAsciiTemplate {
            get {
                return ResourceManager.GetString("Header_ImportAsciiTemplate", resourceCulture);
            }
        }
        
        public static string Header_Unit {
            get {
                return ResourceManager.GetString("Header_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each IFC domain option in this block has a label and a ToolTip entry. The pairs are
        /// looked up separately, and the manager keeps no link between label and tooltip.
        /// </summary>
        public static string IfcImportOptions_IfcArchitectureDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcArchitectureDomain", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this tooltip is missing in the active culture but its label is present, the tooltip
        /// falls back to the neutral text while the label stays translated.
        /// </summary>
        public static string IfcImportOptions_IfcArchitectureDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcArchitectureDomain_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcBuildingControlsDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcBuildingControlsDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcBuildingControlsDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcBuildingControlsDomain_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcConstructionMgmtDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcConstructionMgmtDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcConstructionMgmtDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcConstructionMgmtDomain_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcElectricalDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcElectricalDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcElectricalDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcElectricalDomain_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcHvacDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcHvacDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcHvacDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcHvacDomain_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcPlumbingFireProtectionDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcPlumbingFireProtectionDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcPlumbingFireProtectionDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcPlumbingFireProtectionDomain_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The IfcShared keys follow the same label and tooltip pairing as the domain keys above;
        /// none is derived from another.
        /// </summary>
        public static string IfcImportOptions_IfcSharedBldgElements {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedBldgElements", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedBldgElements_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedBldgElements_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedBldgServiceElements {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedBldgServiceElements", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedBldgServiceElements_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedBldgServiceElements_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedComponentElements {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedComponentElements", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedComponentElements_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedComponentElements_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedFacilitiesElements {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedFacilitiesElements", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedFacilitiesElements_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedFacilitiesElements_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedMgmtElements {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedMgmtElements", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcSharedMgmtElements_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcSharedMgmtElements_ToolTip", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcStructuralAnalysisDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcStructuralAnalysisDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcStructuralAnalysisDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcStructuralAnalysisDomain_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last of the IFC options; adding a domain needs two new entries and two new properties,
        /// one for the label and one for the tooltip.
        /// </summary>
        public static string IfcImportOptions_IfcStructuralElementsDomain {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcStructuralElementsDomain", resourceCulture);
            }
        }
        
        public static string IfcImportOptions_IfcStructuralElementsDomain_ToolTip {
            get {
                return ResourceManager.GetString("IfcImportOptions_IfcStructuralElementsDomain_ToolTip", resourceCulture);
            }
        }
        
        public static string ImportAsciiTemplate {
            get {
                return ResourceManager.GetString("ImportAsciiTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only message text is returned; this getter looks up no importers.
        /// </summary>
        public static string ImporterNotFound {
            get {
                return ResourceManager.GetString("ImporterNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        /// AllData is an option label; the class defines no data selection behind it.
        /// </summary>
        public static string ImportExport_Options_AllData {
            get {
                return ResourceManager.GetString("ImportExport_Options_AllData", resourceCulture);
            }
        }
        
        public static string ImportExportDialog_IncludeSubdirectories {
            get {
                return ResourceManager.GetString("ImportExportDialog_IncludeSubdirectories", resourceCulture);
            }
        }
        
        public static string ImportOptions_ApplyCodeTo {
            get {
                return ResourceManager.GetString("ImportOptions_ApplyCodeTo", resourceCulture);
            }
        }
        
        public static string ImportOptions_ConnectIntervalsToMixedTracks {
            get {
                return ResourceManager.GetString("ImportOptions_ConnectIntervalsToMixedTracks", resourceCulture);
            }
        }
        
        public static string ImportOptions_CreateImageGroup {
            get {
                return ResourceManager.GetString("ImportOptions_CreateImageGroup", resourceCulture);
            }
        }
        
        public static string ImportOptions_ErrorMessage_ImageDataRequired {
            get {
                return ResourceManager.GetString("ImportOptions_ErrorMessage_ImageDataRequired", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter performs no time checks and returns the stored message whatever interval is
        /// in use.
        /// </summary>
        public static string ImportOptions_ErrorMessage_InvalidTimeInterval {
            get {
                return ResourceManager.GetString("ImportOptions_ErrorMessage_InvalidTimeInterval", resourceCulture);
            }
        }
        
        public static string ImportOptions_From_File {
            get {
                return ResourceManager.GetString("ImportOptions_From_File", resourceCulture);
            }
        }
        
        public static string ImportOptions_General {
            get {
                return ResourceManager.GetString("ImportOptions_General", resourceCulture);
            }
        }
        
        /// <summary>
        /// GNSSRawData and ImportGNSSRawData are distinct keys, each resolved through its own
        /// fallback.
        /// </summary>
        public static string ImportOptions_GNSSRawData {
            get {
                return ResourceManager.GetString("ImportOptions_GNSSRawData", resourceCulture);
            }
        }
        
        public static string ImportOptions_ImageLocation {
            get {
                return ResourceManager.GetString("ImportOptions_ImageLocation", resourceCulture);
            }
        }
        
        public static string ImportOptions_Images_HeightKind_Tooltip {
            get {
                return ResourceManager.GetString("ImportOptions_Images_HeightKind_Tooltip", resourceCulture);
            }
        }
        
        public static string ImportOptions_ImportDeletedPoints {
            get {
                return ResourceManager.GetString("ImportOptions_ImportDeletedPoints", resourceCulture);
            }
        }
        
        public static string ImportOptions_ImportGNSSRawData {
            get {
                return ResourceManager.GetString("ImportOptions_ImportGNSSRawData", resourceCulture);
            }
        }
        
        public static string ImportOptions_ImportImageData {
            get {
                return ResourceManager.GetString("ImportOptions_ImportImageData", resourceCulture);
            }
        }
        
        public static string ImportOptions_ImportSettings {
            get {
                return ResourceManager.GetString("ImportOptions_ImportSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// InternationalFeet and InterpretFeetAs are text only; no unit conversion happens in this
        /// class.
        /// </summary>
        public static string ImportOptions_InternationalFeet {
            get {
                return ResourceManager.GetString("ImportOptions_InternationalFeet", resourceCulture);
            }
        }
        
        public static string ImportOptions_InterpretFeatures {
            get {
                return ResourceManager.GetString("ImportOptions_InterpretFeatures", resourceCulture);
            }
        }
        
        public static string ImportOptions_InterpretFeetAs {
            get {
                return ResourceManager.GetString("ImportOptions_InterpretFeetAs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Location labels return text; no path is checked or stored here.
        /// </summary>
        public static string ImportOptions_LgoDatabaseLocation {
            get {
                return ResourceManager.GetString("ImportOptions_LgoDatabaseLocation", resourceCulture);
            }
        }
        
        public static string ImportOptions_MergeIntervals {
            get {
                return ResourceManager.GetString("ImportOptions_MergeIntervals", resourceCulture);
            }
        }
        
        public static string ImportOptions_PointId {
            get {
                return ResourceManager.GetString("ImportOptions_PointId", resourceCulture);
            }
        }
        
        public static string ImportOptions_ShowDataSourceReport {
            get {
                return ResourceManager.GetString("ImportOptions_ShowDataSourceReport", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ImportOptions_ToolTip keys each map to one tooltip; the Delete, Edit and Preview
        /// texts are independent of one another.
        /// </summary>
        public static string ImportOptions_ToolTip_Delete {
            get {
                return ResourceManager.GetString("ImportOptions_ToolTip_Delete", resourceCulture);
            }
        }
        
        public static string ImportOptions_ToolTip_Edit {
            get {
                return ResourceManager.GetString("ImportOptions_ToolTip_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This tooltip and the Specify variant below are separate entries, so both can exist with
        /// different text in the same culture.
        /// </summary>
        public static string ImportOptions_ToolTip_LgoDatabaseDirectoryName {
            get {
                return ResourceManager.GetString("ImportOptions_ToolTip_LgoDatabaseDirectoryName", resourceCulture);
            }
        }
        
        public static string ImportOptions_ToolTip_Preview {
            get {
                return ResourceManager.GetString("ImportOptions_ToolTip_Preview", resourceCulture);
            }
        }
        
        public static string ImportOptions_ToolTip_SelectImageData {
            get {
                return ResourceManager.GetString("ImportOptions_ToolTip_SelectImageData", resourceCulture);
            }
        }
        
        public static string ImportOptions_ToolTip_SpecifyLgoDatabaseDirectoryName {
            get {
                return ResourceManager.GetString("ImportOptions_ToolTip_SpecifyLgoDatabaseDirectoryName", resourceCulture);
            }
        }
        
        public static string ImportOptions_Unit {
            get {
                return ResourceManager.GetString("ImportOptions_Unit", resourceCulture);
            }
        }
        
        public static string ImportOptionsView_Template {
            get {
                return ResourceManager.GetString("ImportOptionsView_Template", resourceCulture);
            }
        }
        
        /// <summary>
        /// ImportView column labels are separate lookups; a header row that reads all of them makes
        /// one manager call per column.
        /// </summary>
        public static string ImportView_Date_Modified {
            get {
                return ResourceManager.GetString("ImportView_Date_Modified", resourceCulture);
            }
        }
        
        public static string ImportView_FileGrid_Header {
            get {
                return ResourceManager.GetString("ImportView_FileGrid_Header", resourceCulture);
            }
        }
        
        public static string ImportView_Format {
            get {
                return ResourceManager.GetString("ImportView_Format", resourceCulture);
            }
        }
        
        public static string ImportView_Name {
            get {
                return ResourceManager.GetString("ImportView_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this message needs no network access; the text is local to the assembly and its
        /// satellites.
        /// </summary>
        public static string ImportView_NetworkAccess_Interrupted_DuringImport {
            get {
                return ResourceManager.GetString("ImportView_NetworkAccess_Interrupted_DuringImport", resourceCulture);
            }
        }
        
        public static string ImportView_ShowDetails {
            get {
                return ResourceManager.GetString("ImportView_ShowDetails", resourceCulture);
            }
        }
        
        public static string ImportView_ShowThumbnail {
            get {
                return ResourceManager.GetString("ImportView_ShowThumbnail", resourceCulture);
            }
        }
        
        public static string ImportView_Size {
            get {
                return ResourceManager.GetString("ImportView_Size", resourceCulture);
            }
        }
        
        public static string ImportView_SourceColumnHeader {
            get {
                return ResourceManager.GetString("ImportView_SourceColumnHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three related MetadataFile keys follow, each its own entry; which one is shown is
        /// decided by the caller.
        /// </summary>
        public static string ImportViewModel_MetadataFile_Details {
            get {
                return ResourceManager.GetString("ImportViewModel_MetadataFile_Details", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text comes back unformatted. If the stored entry contains composite-format
        /// placeholders, filling them with string.Format and a culture is up to the caller.
        /// </summary>
        public static string ImportViewModel_MetadataFile_Details_for__0_ {
            get {
                return ResourceManager.GetString("ImportViewModel_MetadataFile_Details_for__0_", resourceCulture);
            }
        }
        
        public static string ImportViewModel_MetadataFile_Details_for_parent_directory_ {
            get {
                return ResourceManager.GetString("ImportViewModel_MetadataFile_Details_for_parent_directory_", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ClosedGeometryExportKind choices Polygon and Polyline are two keys with no link
        /// between them in this class.
        /// </summary>
        public static string LandXmlExportOptions_ClosedGeometryExportKind_Polygon {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_ClosedGeometryExportKind_Polygon", resourceCulture);
            }
        }
        
        public static string LandXmlExportOptions_ClosedGeometryExportKind_Polyline {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_ClosedGeometryExportKind_Polyline", resourceCulture);
            }
        }
        
        public static string LandXmlExportOptions_PointRoleSelectionKind_All {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_PointRoleSelectionKind_All", resourceCulture);
            }
        }
        
        public static string LandXmlExportOptions_PointRoleSelectionKind_Main {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_PointRoleSelectionKind_Main", resourceCulture);
            }
        }
        
        public static string LandXmlExportOptions_SurveyNetworkId {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_SurveyNetworkId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter validates nothing; it returns the stored message text, and checking the value
        /// it describes is left to the caller.
        /// </summary>
        public static string LandXmlExportOptions_SurveyNetworkId_must_not_be_empty {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_SurveyNetworkId_must_not_be_empty", resourceCulture);
            }
        }
        
        public static string LandXmlExportOptions_ToSurveyNetwork {
            get {
                return ResourceManager.GetString("LandXmlExportOptions_ToSurveyNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        /// The first segment of this key and the keys below is lowercase. Because matching is
        /// case-sensitive, the resource entries must keep that lowercase spelling too.
        /// </summary>
        public static string alrinor_PropertyGridGroup_Header {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridGroup_Header", resourceCulture);
            }
        }
        
        public static string alrinor_PropertyGridItem_Header {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each PropertyGridItem header suffix names a separate entry; reading the plain Header key
        /// above never returns one of these.
        /// </summary>
        public static string alrinor_PropertyGridItem_Header_Expiration_Date {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header_Expiration_Date", resourceCulture);
            }
        }
        
        public static string alrinor_PropertyGridItem_Header_Object {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header_Object", resourceCulture);
            }
        }
        
        public static string alrinor_PropertyGridItem_Header_Sender {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header_Sender", resourceCulture);
            }
        }
        
        public static string alrinor_PropertyGridItem_Header_Sender_Telephone {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header_Sender_Telephone", resourceCulture);
            }
        }
        
        public static string alrinor_PropertyGridItem_Header_SenderEmail {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header_SenderEmail", resourceCulture);
            }
        }
        
        public static string alrinor_PropertyGridItem_Header_Size {
            get {
                return ResourceManager.GetString("alrinor_PropertyGridItem_Header_Size", resourceCulture);
            }
        }
        
        /// <summary>
        /// GroupHeader keys under different prefixes are distinct entries, so headers for different
        /// targets translate independently.
        /// </summary>
        public static string AlrinorConX_GroupHeader {
            get {
                return ResourceManager.GetString("AlrinorConX_GroupHeader", resourceCulture);
            }
        }
        
        public static string AlrinorExchange_GroupHeader {
            get {
                return ResourceManager.GetString("AlrinorExchange_GroupHeader", resourceCulture);
            }
        }
        
        public static string AlrinorExchange_Message_Very_Large {
            get {
                return ResourceManager.GetString("AlrinorExchange_Message_Very_Large", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ExchangeMessage keys each hold one message; none is combined with another inside
        /// this class.
        /// </summary>
        public static string AlrinorExchangeMessage_CommunicationError {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_CommunicationError", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeMessage_CompressingFileError {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_CompressingFileError", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeMessage_MessageSize {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_MessageSize", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeMessage_NoError {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_NoError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key must match the stored entry exactly as written; changing its spelling here
        /// without the entry makes the getter return null.
        /// </summary>
        public static string AlrinorExchangeMessage_UncrompressingFileError {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_UncrompressingFileError", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeMessage_UnknownError {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_UnknownError", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeMessage_UserUnknown {
            get {
                return ResourceManager.GetString("AlrinorExchangeMessage_UserUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NodeView column labels From, Object, RecievedAt, Size and Type are separate lookups,
        /// read one per column.
        /// </summary>
        public static string AlrinorExchangeNodeView_From {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeView_From", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeNodeView_Object {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeView_Object", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeNodeView_RecievedAt {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeView_RecievedAt", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeNodeView_Size {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeView_Size", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeNodeView_Type {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeView_Type", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Download and Open labels are two keys; the class performs neither action.
        /// </summary>
        public static string AlrinorExchangeNodeViewModel_SelectedMessage_Download {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeViewModel_SelectedMessage_Download", resourceCulture);
            }
        }
        
        public static string AlrinorExchangeNodeViewModel_SelectedMessage_Open {
            get {
                return ResourceManager.GetString("AlrinorExchangeNodeViewModel_SelectedMessage_Open", resourceCulture);
            }
        }
        
        public static string AlrinorJetStream_GroupHeader {
            get {
                return ResourceManager.GetString("AlrinorJetStream_GroupHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message keys in this group return text only; no project or storage state is checked
        /// when they are read.
        /// </summary>
        public static string AlrinorJetStream_Message_InvalidProjectDefinition {
            get {
                return ResourceManager.GetString("AlrinorJetStream_Message_InvalidProjectDefinition", resourceCulture);
            }
        }
        
        public static string AlrinorJetStream_Message_InvalidStorages {
            get {
                return ResourceManager.GetString("AlrinorJetStream_Message_InvalidStorages", resourceCulture);
            }
        }
        
        public static string AlrinorJetStream_Message_JetStreamClientIsNotAvailable {
            get {
                return ResourceManager.GetString("AlrinorJetStream_Message_JetStreamClientIsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        /// AlrinorJetStream_NotConnected and ExportNodeView_NotConnectedText are different keys
        /// that can hold different wording.
        /// </summary>
        public static string AlrinorJetStream_NotConnected {
            get {
                return ResourceManager.GetString("AlrinorJetStream_NotConnected", resourceCulture);
            }
        }
        
        public static string AlrinorJetStream_OutputType {
            get {
                return ResourceManager.GetString("AlrinorJetStream_OutputType", resourceCulture);
            }
        }
        
        public static string AlrinorJetStream_UploadingData {
            get {
                return ResourceManager.GetString("AlrinorJetStream_UploadingData", resourceCulture);
            }
        }
        
        public static string Lgo_DialogHeader_SelectOdb {
            get {
                return ResourceManager.GetString("Lgo_DialogHeader_SelectOdb", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message keys are read at the moment a message is built, so they follow whatever Culture
        /// is set at that point.
        /// </summary>
        public static string Message_CouldNotImportTemplate {
            get {
                return ResourceManager.GetString("Message_CouldNotImportTemplate", resourceCulture);
            }
        }
        
        public static string Message_DeleteTemplate {
            get {
                return ResourceManager.GetString("Message_DeleteTemplate", resourceCulture);
            }
        }
        
        public static string Message_FormatIsInvalid {
            get {
                return ResourceManager.GetString("Message_FormatIsInvalid", resourceCulture);
            }
        }
        
        public static string Message_PressOKToContinue {
            get {
                return ResourceManager.GetString("Message_PressOKToContinue", resourceCulture);
            }
        }
        
        public static string Message_TemplateWasCreatedWithNewerInfinity {
            get {
                return ResourceManager.GetString("Message_TemplateWasCreatedWithNewerInfinity", resourceCulture);
            }
        }
        
        public static string Message_ThisActionCannotBeUndone {
            get {
                return ResourceManager.GetString("Message_ThisActionCannotBeUndone", resourceCulture);
            }
        }
        
        /// <summary>
        /// Name, like FileName, is a generic key scoped to this resource set by the base name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NewAsciiTemplateItem {
            get {
                return ResourceManager.GetString("NewAsciiTemplateItem", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NgsBlueBook keys share a long prefix but are separate entries; BFile and GFile text
        /// are not derived from each other.
        /// </summary>
        public static string NgsBlueBook_Export_Options_ExportSettings_BFile {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ExportSettings_BFile", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_ExportSettings_GenerateBFile {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ExportSettings_GenerateBFile", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_ExportSettings_GFile {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ExportSettings_GFile", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_ExportSettings_ViewEditBFile {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ExportSettings_ViewEditBFile", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_JobCode {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_JobCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error variants of the JobCode and ProcessingAgencyCode labels are separate keys. The
        /// getters validate nothing and only return the stored text.
        /// </summary>
        public static string NgsBlueBook_Export_Options_JobCode_Error {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_JobCode_Error", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_ProcessingAgencyCode {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ProcessingAgencyCode", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_ProcessingAgencyCode_Error {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ProcessingAgencyCode_Error", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_ProcessingDateTime {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_ProcessingDateTime", resourceCulture);
            }
        }
        
        public static string NgsBlueBook_Export_Options_StationName {
            get {
                return ResourceManager.GetString("NgsBlueBook_Export_Options_StationName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Station-name choices and their tooltips are paired by name only; each of the four keys
        /// is resolved on its own.
        /// </summary>
        public static string NgsStationNameKind_Numbered {
            get {
                return ResourceManager.GetString("NgsStationNameKind_Numbered", resourceCulture);
            }
        }
        
        public static string NgsStationNameKind_Numbered_ToolTip {
            get {
                return ResourceManager.GetString("NgsStationNameKind_Numbered_ToolTip", resourceCulture);
            }
        }
        
        public static string NgsStationNameKind_PointId {
            get {
                return ResourceManager.GetString("NgsStationNameKind_PointId", resourceCulture);
            }
        }
        
        public static string NgsStationNameKind_PointId_ToolTip {
            get {
                return ResourceManager.GetString("NgsStationNameKind_PointId_ToolTip", resourceCulture);
            }
        }
        
        public static string NoFileSelected {
            get {
                return ResourceManager.GetString("NoFileSelected", resourceCulture);
            }
        }
        
        /// <summary>
        /// Cancel and Import labels are plain lookups; the getters trigger no dialog actions.
        /// </summary>
        public static string OpenFileControlView_Cancel {
            get {
                return ResourceManager.GetString("OpenFileControlView_Cancel", resourceCulture);
            }
        }
        
        public static string OpenFileControlView_Import {
            get {
                return ResourceManager.GetString("OpenFileControlView_Import", resourceCulture);
            }
        }
        
        public static string OpenFileControlView_Set_as_favourite {
            get {
                return ResourceManager.GetString("OpenFileControlView_Set_as_favourite", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate keys for one selected file and for several let the singular and plural wording
        /// be translated independently; this class picks neither.
        /// </summary>
        public static string OpenFileControlViewModel__0_files_selected {
            get {
                return ResourceManager.GetString("OpenFileControlViewModel__0_files_selected", resourceCulture);
            }
        }
        
        public static string OpenFileControlViewModel_1_file_selected {
            get {
                return ResourceManager.GetString("OpenFileControlViewModel_1_file_selected", resourceCulture);
            }
        }
        
        public static string OpenFileControlViewModel_DialogHeader_Select_files_to_import {
            get {
                return ResourceManager.GetString("OpenFileControlViewModel_DialogHeader_Select_files_to_import", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returned as stored; if the text has a placeholder, the caller fills it in.
        /// </summary>
        public static string OpenFileControlViewModel_Importing_data_to_0 {
            get {
                return ResourceManager.GetString("OpenFileControlViewModel_Importing_data_to_0", resourceCulture);
            }
        }
        
        /// <summary>
        /// EndDateTime and StartDateTime are labels only; no range is stored or checked here.
        /// </summary>
        public static string Options_EndDateTime {
            get {
                return ResourceManager.GetString("Options_EndDateTime", resourceCulture);
            }
        }
        
        public static string Options_FilterByDateTime {
            get {
                return ResourceManager.GetString("Options_FilterByDateTime", resourceCulture);
            }
        }
        
        public static string Options_StartDateTime {
            get {
                return ResourceManager.GetString("Options_StartDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// Switch_Easting and Switch_Northing are two entries; reading one never yields the other's
        /// text.
        /// </summary>
        public static string Options_Switch_Easting {
            get {
                return ResourceManager.GetString("Options_Switch_Easting", resourceCulture);
            }
        }
        
        public static string Options_Switch_Northing {
            get {
                return ResourceManager.GetString("Options_Switch_Northing", resourceCulture);
            }
        }
        
        public static string PortableDevice_UploadingData {
            get {
                return ResourceManager.GetString("PortableDevice_UploadingData", resourceCulture);
            }
        }
        
        public static string Procore_GroupHeader {
            get {
                return ResourceManager.GetString("Procore_GroupHeader", resourceCulture);
            }
        }
        
        public static string Procore_UploadingData {
            get {
                return ResourceManager.GetString("Procore_UploadingData", resourceCulture);
            }
        }
        
        /// <summary>
        /// ProgressView labels are fetched on each read, so a long operation that rereads them
        /// after a Culture change shows the new language.
        /// </summary>
        public static string ProgressView_Exporting {
            get {
                return ResourceManager.GetString("ProgressView_Exporting", resourceCulture);
            }
        }
        
        public static string ProgressView_Importing {
            get {
                return ResourceManager.GetString("ProgressView_Importing", resourceCulture);
            }
        }
        
        public static string ProgressView_PleaseWait {
            get {
                return ResourceManager.GetString("ProgressView_PleaseWait", resourceCulture);
            }
        }
        
        public static string ProgressView_Ready {
            get {
                return ResourceManager.GetString("ProgressView_Ready", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key that mixes capitalized words and underscores is matched verbatim, like every other
        /// key here.
        /// </summary>
        public static string Sending_to_Alrinor_Exchange {
            get {
                return ResourceManager.GetString("Sending_to_Alrinor_Exchange", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SkiAsciiExportOptions keys form their own group by name only; they share no state
        /// beyond the manager and culture.
        /// </summary>
        public static string SkiAsciiExportOptions_FileType {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_FileType", resourceCulture);
            }
        }
        
        public static string SkiAsciiExportOptions_General {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_General", resourceCulture);
            }
        }
        
        public static string SkiAsciiExportOptions_Header {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_Header", resourceCulture);
            }
        }
        
        public static string SkiAsciiExportOptions_Keywords {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_Keywords", resourceCulture);
            }
        }
        
        public static string SkiAsciiExportOptions_Ski2Compatible {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_Ski2Compatible", resourceCulture);
            }
        }
        
        /// <summary>
        /// SortBy_PointId and SortBy_Time are choice labels with separate keys; nothing here maps
        /// them to sort behavior.
        /// </summary>
        public static string SkiAsciiExportOptions_SortBy_PointId {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_SortBy_PointId", resourceCulture);
            }
        }
        
        public static string SkiAsciiExportOptions_SortBy_Time {
            get {
                return ResourceManager.GetString("SkiAsciiExportOptions_SortBy_Time", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message is returned as stored; no stylesheet is checked when this getter is read.
        /// </summary>
        public static string StylesheetExport_ErrorMessage_Please_select_a_stylesheet {
            get {
                return ResourceManager.GetString("StylesheetExport_ErrorMessage_Please_select_a_stylesheet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Coding source and point role labels are separate entries that share only the
        /// TdsImportOptions prefix.
        /// </summary>
        public static string TdsImportOptions_CodingSourceKind {
            get {
                return ResourceManager.GetString("TdsImportOptions_CodingSourceKind", resourceCulture);
            }
        }
        
        public static string TdsImportOptions_PointRole {
            get {
                return ResourceManager.GetString("TdsImportOptions_PointRole", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Telematics keys are independent lookups; the NoProjectSelected and NotConnectedText
        /// messages check no project or connection state.
        /// </summary>
        public static string Telematics_ExportProgress {
            get {
                return ResourceManager.GetString("Telematics_ExportProgress", resourceCulture);
            }
        }
        
        public static string Telematics_Header {
            get {
                return ResourceManager.GetString("Telematics_Header", resourceCulture);
            }
        }
        
        public static string Telematics_NoProjectSelected {
            get {
                return ResourceManager.GetString("Telematics_NoProjectSelected", resourceCulture);
            }
        }
        
        public static string Telematics_NotConnectedText {
            get {
                return ResourceManager.GetString("Telematics_NotConnectedText", resourceCulture);
            }
        }
        
        public static string TelematicsImportNodeViewModel_Download {
            get {
                return ResourceManager.GetString("TelematicsImportNodeViewModel_Download", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TiffSamplingKind keys are display labels only: no sampling ratio is computed or
        /// stored in this class, and nothing maps these labels to values.
        /// </summary>
        public static string TiffSamplingKind_Eighth {
            get {
                return ResourceManager.GetString("TiffSamplingKind_Eighth", resourceCulture);
            }
        }
        
        public static string TiffSamplingKind_Full {
            get {
                return ResourceManager.GetString("TiffSamplingKind_Full", resourceCulture);
            }
        }
        
        public static string TiffSamplingKind_Half {
            get {
                return ResourceManager.GetString("TiffSamplingKind_Half", resourceCulture);
            }
        }
        
        public static string TiffSamplingKind_Quarter {
            get {
                return ResourceManager.GetString("TiffSamplingKind_Quarter", resourceCulture);
            }
        }
        
        /// <summary>
        /// UserDefined is a separate entry from the fixed choices above, so it can be translated
        /// alone.
        /// </summary>
        public static string TiffSamplingKind_UserDefined {
            get {
                return ResourceManager.GetString("TiffSamplingKind_UserDefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToolTip and Tooltip prefixes differ in case across these keys. Case-sensitive matching
        /// means each must match its own entry exactly.
        /// </summary>
        public static string ToolTip_CreateImageGroup {
            get {
                return ResourceManager.GetString("ToolTip_CreateImageGroup", resourceCulture);
            }
        }
        
        public static string Tooltip_ExportTemplate {
            get {
                return ResourceManager.GetString("Tooltip_ExportTemplate", resourceCulture);
            }
        }
        
        public static string ToolTip_ImportImageData {
            get {
                return ResourceManager.GetString("ToolTip_ImportImageData", resourceCulture);
            }
        }
        
        public static string Tooltip_ShowThumbnails {
            get {
                return ResourceManager.GetString("Tooltip_ShowThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is split mid-word across two literals. Joined as a constant, they spell the
        /// property name exactly, so every read passes the full key.
        /// </summary>
        public static string XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_DisplayName_AllFiles {
            get {
                return ResourceManager.GetString("XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_DisplayName_AllF" +
                        "iles", resourceCulture);
            }
        }
        
        /// <summary>
        /// The pieces join into one constant key equal to the property name; the line break has no
        /// effect on the lookup.
        /// </summary>
        public static string XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_Extension_XSLFile {
            get {
                return ResourceManager.GetString("XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_Extension_XSLFile" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same as the XSL key above, with a longer suffix. The two extension labels are separate
        /// entries that can be translated independently.
        /// </summary>
        public static string XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_Extension_XSLTFile {
            get {
                return ResourceManager.GetString("XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_Extension_XSLTFile" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        /// The dialog-title text for browsing is one entry; the getter opens nothing.
        /// </summary>
        public static string XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Select_stylesheet {
            get {
                return ResourceManager.GetString("XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Select_stylesheet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a key on this side takes only a new property with a matching key literal, shaped
        /// like this one; no list or registration elsewhere in this class needs updating.
        /// </summary>
        public static string XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Xslt_stylesheets {
            get {
                return ResourceManager.GetString("XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Xslt_stylesheets", resourceCulture);
            }
        }
    }
}
