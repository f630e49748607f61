/*
 * Serves localized strings from the assembly's embedded resource table as static string
 * properties. The ResourceManager getter builds one manager the first time it is read and caches
 * it in a static field. Each string property then asks that manager for the entry whose key equals
 * the property's own name, passing the shared Culture value. Because Culture is static and is read
 * on every access, setting it once changes the language of all later lookups across the program.
 * No string is cached by this class, so each property read is a separate lookup.
 */
namespace Alrinor.Sprout.Dom.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public partial class Resources {
        
        /// <summary>
        /// Holds the manager built by the ResourceManager getter. It is null until that getter is
        /// first read and is reused afterwards. The string getters reach it only through the
        /// property, so they never see it null.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. It starts null, and a null culture makes
        /// ResourceManager use the calling thread's CurrentUICulture, so by default each thread
        /// gets text in its own UI language.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal, so code outside this assembly cannot create instances. Every member is static,
        /// so an instance would carry no data of its own.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        /// Hidden from ordinary IntelliSense listings. Callers that need a lookup by a computed
        /// key, or a non-string resource, can use this manager directly, and it reads the same
        /// tables as the properties below.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager only while the field is still null. The setup cost is paid on
                // the first lookup, not when the type loads.
                if ((global::Alrinor.Sprout.Dom.Properties.Resources.resourceMan == null)) {
                    // The base name must match the manifest name of the embedded .resources file
                    // in this class's assembly, and lookups start from that assembly. If the two
                    // drift apart, GetString throws MissingManifestResourceException instead of
                    // returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Dom.Properties.Resources", typeof(global::Alrinor.Sprout.Dom.Properties.Resources).Assembly);
                    // Stores the new manager so that later reads return this same instance instead
                    // of building another.
                    global::Alrinor.Sprout.Dom.Properties.Resources.resourceMan = temp;
                }
                // The field is never cleared in this class, so the manager and the per-culture
                // resource sets it has loaded stay alive as long as the type does.
                return global::Alrinor.Sprout.Dom.Properties.Resources.resourceMan;
            }
        }
        
        /// <summary>
        /// Overrides the UI culture for every lookup made through the string properties below. For
        /// example, if it is set to fr-CA, a read tries a fr-CA entry, then fr, then the neutral
        /// resources in this assembly. Setting it back to null makes lookups follow each thread's
        /// CurrentUICulture again.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null unless a caller has assigned a culture. Null here is the normal
                // default, not an error.
                return global::Alrinor.Sprout.Dom.Properties.Resources.resourceCulture;
            }
            set {
                // Takes effect on the next property read. Strings that callers have already
                // fetched keep the language they were read in.
                global::Alrinor.Sprout.Dom.Properties.Resources.resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Like every string property in this class, this passes a key identical to its own name.
        /// Renaming the property without renaming the resource entry, or the reverse, makes the
        /// lookup miss. GetString returns null for a key that is absent from every culture in the
        /// fallback chain.
        /// </summary>
        public static string Abbreviation_SatelliteSystem_Beidou {
            get {
                return ResourceManager.GetString("Abbreviation_SatelliteSystem_Beidou", resourceCulture);
            }
        }
        
        public static string Abbreviation_SatelliteSystem_Galileo {
            get {
                return ResourceManager.GetString("Abbreviation_SatelliteSystem_Galileo", resourceCulture);
            }
        }
        
        public static string Abbreviation_SatelliteSystem_Glonass {
            get {
                return ResourceManager.GetString("Abbreviation_SatelliteSystem_Glonass", resourceCulture);
            }
        }
        
        public static string Abbreviation_SatelliteSystem_GPS {
            get {
                return ResourceManager.GetString("Abbreviation_SatelliteSystem_GPS", resourceCulture);
            }
        }
        
        public static string Abbreviation_SatelliteSystem_QZSS {
            get {
                return ResourceManager.GetString("Abbreviation_SatelliteSystem_QZSS", resourceCulture);
            }
        }
        
        public static string Abbreviation_SatelliteSystem_SBAS {
            get {
                return ResourceManager.GetString("Abbreviation_SatelliteSystem_SBAS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys without an underscore, such as this one, stand alone rather than sharing a
        /// Prefix_Member group with other keys. They are looked up the same way.
        /// </summary>
        public static string AbstractPoint {
            get {
                return ResourceManager.GetString("AbstractPoint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each AcquisitionKind_ read is its own GetString call. The manager keeps its loaded
        /// resource sets per culture, so repeated reads do not reopen the embedded stream.
        /// </summary>
        public static string AcquisitionKind_Aerial {
            get {
                return ResourceManager.GetString("AcquisitionKind_Aerial", resourceCulture);
            }
        }
        
        public static string AcquisitionKind_Terrestrial {
            get {
                return ResourceManager.GetString("AcquisitionKind_Terrestrial", resourceCulture);
            }
        }
        
        public static string AcquisitionKind_Undefined {
            get {
                return ResourceManager.GetString("AcquisitionKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads resourceCulture at the moment of the call, so this property can return different
        /// text before and after Culture is assigned.
        /// </summary>
        public static string AdjustedMeasurementResult {
            get {
                return ResourceManager.GetString("AdjustedMeasurementResult", resourceCulture);
            }
        }
        
        public static string AdjustedPointResult {
            get {
                return ResourceManager.GetString("AdjustedPointResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AdjustmentErrorKind_ entries and the AdjustmentErrorReason_ entries that follow are
        /// separate keys. Nothing in this class pairs a kind with a reason, so callers decide which
        /// texts to show together.
        /// </summary>
        public static string AdjustmentErrorKind_Configuration {
            get {
                return ResourceManager.GetString("AdjustmentErrorKind_Configuration", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorKind_Error {
            get {
                return ResourceManager.GetString("AdjustmentErrorKind_Error", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorKind_Undefined {
            get {
                return ResourceManager.GetString("AdjustmentErrorKind_Undefined", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorKind_Warning {
            get {
                return ResourceManager.GetString("AdjustmentErrorKind_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result can be null when a key is missing. Code that formats, concatenates or
        /// measures these strings should allow for that rather than assume text is present.
        /// </summary>
        public static string AdjustmentErrorReason_ComputationFailed {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_ComputationFailed", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_DivergingSolution {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_DivergingSolution", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_FixedAzimuthOffsets {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_FixedAzimuthOffsets", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_FixedGPSTransformationParameters {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_FixedGPSTransformationParameters", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_FixedScaleFactors {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_FixedScaleFactors", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_IdenticalStations {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_IdenticalStations", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_IgnoreGnssDataForLocalGrid {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_IgnoreGnssDataForLocalGrid", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_InConvertibleControlStations {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_InConvertibleControlStations", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_InConvertibleStations {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_InConvertibleStations", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_IterationCriterionExceeded {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_IterationCriterionExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text is returned exactly as stored. If an entry holds composite-format placeholders,
        /// filling them is left to the caller, because this getter only supplies the key and the
        /// culture.
        /// </summary>
        public static string AdjustmentErrorReason_MissingControlPointFixed1D {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_MissingControlPointFixed1D", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_MissingControlPointsFixed2D {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_MissingControlPointsFixed2D", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_MissingControlPointsFixed3D {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_MissingControlPointsFixed3D", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_MissingData {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_MissingData", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_MissingObservations {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_MissingObservations", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_MissingTPSReducedMeasurements {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_MissingTPSReducedMeasurements", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_NotAdjustedFreeObservations {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_NotAdjustedFreeObservations", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are matched exactly. The manager's IgnoreCase flag is never set here, so it stays
        /// false, and an entry whose name differs only in letter case would miss.
        /// </summary>
        public static string AdjustmentErrorReason_NumberOfKnownCoordinatesLessThanExpected {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_NumberOfKnownCoordinatesLessThanExpected", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_NumberOfUnknownsBiggerThanNumberOfObservations {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_NumberOfUnknownsBiggerThanNumberOfObservations", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_NumberOfUnknownsZero {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_NumberOfUnknownsZero", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_SingularUnknown {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_SingularUnknown", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_ToleranceExceeded {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_ToleranceExceeded", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_Undefined {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// These AdjustmentErrorReason_Unknown keys are read one at a time. Each is its own
        /// property, and none falls back to AdjustmentErrorReason_Undefined when its entry is
        /// absent.
        /// </summary>
        public static string AdjustmentErrorReason_UnknownAdditionalTrafo {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownAdditionalTrafo", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownAzimuthOffset {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownAzimuthOffset", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownDeflectionE {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownDeflectionE", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownDeflectionN {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownDeflectionN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UnknownGPSTrafo keys number seven: three rotations, a scale factor and three
        /// translations. Each has its own getter, and there is no combined accessor.
        /// </summary>
        public static string AdjustmentErrorReason_UnknownGPSTrafoRotationX {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoRotationX", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownGPSTrafoRotationY {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoRotationY", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownGPSTrafoRotationZ {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoRotationZ", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownGPSTrafoScaleFactor {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoScaleFactor", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownGPSTrafoTranslationX {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoTranslationX", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownGPSTrafoTranslationY {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoTranslationY", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownGPSTrafoTranslationZ {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownGPSTrafoTranslationZ", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownHeight {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownHeight", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownLatitude {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownLatitude", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownLocalTrafo {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownLocalTrafo", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownLongitude {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownLongitude", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownOrientation {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownOrientation", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownScaleFactor {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownScaleFactor", resourceCulture);
            }
        }
        
        public static string AdjustmentErrorReason_UnknownVertRefraction {
            get {
                return ResourceManager.GetString("AdjustmentErrorReason_UnknownVertRefraction", resourceCulture);
            }
        }
        
        /// <summary>
        /// When a satellite culture lacks an entry, fallback happens per key. One of these two keys
        /// could come back translated and the other in neutral text, so mixed-language output is
        /// possible.
        /// </summary>
        public static string AdjustmentMode_Adjust {
            get {
                return ResourceManager.GetString("AdjustmentMode_Adjust", resourceCulture);
            }
        }
        
        public static string AdjustmentMode_Design {
            get {
                return ResourceManager.GetString("AdjustmentMode_Design", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is a string literal, not a nameof expression. A rename that updates the property
        /// name leaves this literal unchanged, which breaks the lookup.
        /// </summary>
        public static string AdjustmentParameter {
            get {
                return ResourceManager.GetString("AdjustmentParameter", resourceCulture);
            }
        }
        
        public static string AdjustmentResult {
            get {
                return ResourceManager.GetString("AdjustmentResult", resourceCulture);
            }
        }
        
        public static string AdjustmentStatistics {
            get {
                return ResourceManager.GetString("AdjustmentStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys that start with letters and end with digits, such as Affine2D, are ordinary strings
        /// to the manager. Nothing here parses them.
        /// </summary>
        public static string Affine2D {
            get {
                return ResourceManager.GetString("Affine2D", resourceCulture);
            }
        }
        
        public static string AffineCollocation3D {
            get {
                return ResourceManager.GetString("AffineCollocation3D", resourceCulture);
            }
        }
        
        public static string Alignment {
            get {
                return ResourceManager.GetString("Alignment", resourceCulture);
            }
        }
        
        public static string Alignment3D {
            get {
                return ResourceManager.GetString("Alignment3D", resourceCulture);
            }
        }
        
        public static string AlignmentGroup {
            get {
                return ResourceManager.GetString("AlignmentGroup", resourceCulture);
            }
        }
        
        /// <summary>
        /// The AlignmentState_ group has five entries, including Undefined. Each is resolved for
        /// the active culture only when its own property is read.
        /// </summary>
        public static string AlignmentState_Abandoned {
            get {
                return ResourceManager.GetString("AlignmentState_Abandoned", resourceCulture);
            }
        }
        
        public static string AlignmentState_Destroyed {
            get {
                return ResourceManager.GetString("AlignmentState_Destroyed", resourceCulture);
            }
        }
        
        public static string AlignmentState_Existing {
            get {
                return ResourceManager.GetString("AlignmentState_Existing", resourceCulture);
            }
        }
        
        public static string AlignmentState_Proposed {
            get {
                return ResourceManager.GetString("AlignmentState_Proposed", resourceCulture);
            }
        }
        
        public static string AlignmentState_Undefined {
            get {
                return ResourceManager.GetString("AlignmentState_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// Six AmbiguityFixKind_ keys follow. Two of them carry extra words in the key itself, and
        /// the getters treat those no differently from the rest.
        /// </summary>
        public static string AmbiguityFixKind_Fixed {
            get {
                return ResourceManager.GetString("AmbiguityFixKind_Fixed", resourceCulture);
            }
        }
        
        public static string AmbiguityFixKind_FixedWideLaneOnly {
            get {
                return ResourceManager.GetString("AmbiguityFixKind_FixedWideLaneOnly", resourceCulture);
            }
        }
        
        public static string AmbiguityFixKind_NotFixed {
            get {
                return ResourceManager.GetString("AmbiguityFixKind_NotFixed", resourceCulture);
            }
        }
        
        public static string AmbiguityFixKind_NotFixedBecauseOfContradiction {
            get {
                return ResourceManager.GetString("AmbiguityFixKind_NotFixedBecauseOfContradiction", resourceCulture);
            }
        }
        
        public static string AmbiguityFixKind_NotFixedBecauseOfMissingPhase {
            get {
                return ResourceManager.GetString("AmbiguityFixKind_NotFixedBecauseOfMissingPhase", resourceCulture);
            }
        }
        
        public static string AmbiguityFixKind_Unknown {
            get {
                return ResourceManager.GetString("AmbiguityFixKind_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// AngleKind_ keys keep the letter case and digits written here, such as AlphaC and Gamma0.
        /// The resource entry must use the same spelling.
        /// </summary>
        public static string AngleKind_AlphaC {
            get {
                return ResourceManager.GetString("AngleKind_AlphaC", resourceCulture);
            }
        }
        
        public static string AngleKind_Gamma0 {
            get {
                return ResourceManager.GetString("AngleKind_Gamma0", resourceCulture);
            }
        }
        
        public static string AngleKind_Undefined {
            get {
                return ResourceManager.GetString("AngleKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// A property exists here only for keys that have a getter. An entry added to the resource
        /// file without a matching property can still be read through ResourceManager.GetString
        /// with its key.
        /// </summary>
        public static string AntennaCalibrationMethod_Chamber {
            get {
                return ResourceManager.GetString("AntennaCalibrationMethod_Chamber", resourceCulture);
            }
        }
        
        public static string AntennaCalibrationMethod_Converted {
            get {
                return ResourceManager.GetString("AntennaCalibrationMethod_Converted", resourceCulture);
            }
        }
        
        public static string AntennaCalibrationMethod_Copied {
            get {
                return ResourceManager.GetString("AntennaCalibrationMethod_Copied", resourceCulture);
            }
        }
        
        public static string AntennaCalibrationMethod_Field {
            get {
                return ResourceManager.GetString("AntennaCalibrationMethod_Field", resourceCulture);
            }
        }
        
        public static string AntennaCalibrationMethod_Robot {
            get {
                return ResourceManager.GetString("AntennaCalibrationMethod_Robot", resourceCulture);
            }
        }
        
        public static string AntennaCalibrationMethod_Unknown {
            get {
                return ResourceManager.GetString("AntennaCalibrationMethod_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three AntennaCorrectionKind_ entries are independent lookups. Reading Absolute does
        /// not make Relative or Unknown available without their own calls.
        /// </summary>
        public static string AntennaCorrectionKind_Absolute {
            get {
                return ResourceManager.GetString("AntennaCorrectionKind_Absolute", resourceCulture);
            }
        }
        
        public static string AntennaCorrectionKind_Relative {
            get {
                return ResourceManager.GetString("AntennaCorrectionKind_Relative", resourceCulture);
            }
        }
        
        public static string AntennaCorrectionKind_Unknown {
            get {
                return ResourceManager.GetString("AntennaCorrectionKind_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties appear in alphabetical key order, compared without regard to letter case.
        /// That order says nothing about any numeric values a caller may associate with these keys.
        /// </summary>
        public static string AntennaHeightKind_SlopeDistance {
            get {
                return ResourceManager.GetString("AntennaHeightKind_SlopeDistance", resourceCulture);
            }
        }
        
        public static string AntennaHeightKind_Unknown {
            get {
                return ResourceManager.GetString("AntennaHeightKind_Unknown", resourceCulture);
            }
        }
        
        public static string AntennaHeightKind_Vertical {
            get {
                return ResourceManager.GetString("AntennaHeightKind_Vertical", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three AposterioriUsage_ keys follow. The longest one is still one key, and lookup does
        /// not split it on underscores or inspect its suffix.
        /// </summary>
        public static string AposterioriUsage_Ignore {
            get {
                return ResourceManager.GetString("AposterioriUsage_Ignore", resourceCulture);
            }
        }
        
        public static string AposterioriUsage_Use {
            get {
                return ResourceManager.GetString("AposterioriUsage_Use", resourceCulture);
            }
        }
        
        public static string AposterioriUsage_UseOnlyIfFailsFTest {
            get {
                return ResourceManager.GetString("AposterioriUsage_UseOnlyIfFailsFTest", resourceCulture);
            }
        }
        
        /// <summary>
        /// Application and Applied share a prefix but are distinct keys. Matching uses the whole
        /// string, so neither can stand in for the other.
        /// </summary>
        public static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        
        public static string Applied {
            get {
                return ResourceManager.GetString("Applied", resourceCulture);
            }
        }
        
        public static string Approx1D {
            get {
                return ResourceManager.GetString("Approx1D", resourceCulture);
            }
        }
        
        public static string Arc {
            get {
                return ResourceManager.GetString("Arc", resourceCulture);
            }
        }
        
        public static string ArchiveAuditLogEntry {
            get {
                return ResourceManager.GetString("ArchiveAuditLogEntry", resourceCulture);
            }
        }
        
        public static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three template keys are looked up separately. Neither the import text nor the export
        /// text is derived from the AsciiTemplate entry.
        /// </summary>
        public static string AsciiExportTemplate {
            get {
                return ResourceManager.GetString("AsciiExportTemplate", resourceCulture);
            }
        }
        
        public static string AsciiImportTemplate {
            get {
                return ResourceManager.GetString("AsciiImportTemplate", resourceCulture);
            }
        }
        
        public static string AsciiTemplate {
            get {
                return ResourceManager.GetString("AsciiTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ATRMode_ keys sort after the Ascii keys because the ordering ignores letter case.
        /// Four entries follow, each resolving only its own text.
        /// </summary>
        public static string ATRMode_Lock {
            get {
                return ResourceManager.GetString("ATRMode_Lock", resourceCulture);
            }
        }
        
        public static string ATRMode_Off {
            get {
                return ResourceManager.GetString("ATRMode_Off", resourceCulture);
            }
        }
        
        public static string ATRMode_On {
            get {
                return ResourceManager.GetString("ATRMode_On", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property in the class. Like the others, it returns whatever GetString yields for
        /// the active culture, and no default text is substituted when the entry is missing.
        /// </summary>
        public static string ATRMode_Unknown {
            get {
                return ResourceManager.GetString("ATRMode_Unknown", resourceCulture);
            }
        }
    }
}
