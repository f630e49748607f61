// Resource texts that the part's code reads and that no designer file of the first commit declares.
// The texts of the keys that only the obfuscated resource files (left out) declare are hidden there: they get no text here, so those accessors return null.
namespace Alrinor.Sprout.Dom.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Each accessor is an expression-bodied property, so every read calls
        /// ResourceManager.GetString again with a key spelled like the property name and the
        /// culture resourceCulture holds at that moment; nothing is cached. GetString returns null
        /// when neither the culture nor its fallbacks contain the key, so callers receive null
        /// rather than an exception.
        /// </summary>
        public static string ExceptionMessages_SSM1240 => ResourceManager.GetString("ExceptionMessages_SSM1240", resourceCulture);
        
        /// <summary>
        /// The key string repeats the property name exactly, with its case and prefix; renaming the
        /// property alone leaves the key, and so the text looked up, unchanged.
        /// </summary>
        public static string SproutRes_transformationInstance => ResourceManager.GetString("SproutRes_transformationInstance", resourceCulture);
        
        public static string ExceptionTexts_GNSSMeasurementHierarchy => ResourceManager.GetString("ExceptionTexts_GNSSMeasurementHierarchy", resourceCulture);
        
        public static string EphemerisResources_GNSSProcessingParameters_ANTENNA_CALIBRATION_AGENCY => ResourceManager.GetString("EphemerisResources_GNSSProcessingParameters_ANTENNA_CALIBRATION_AGENCY", resourceCulture);
        
        public static string IllegalShapeArgument => ResourceManager.GetString("IllegalShapeArgument", resourceCulture);
        
        /// <summary>
        /// IDENTIFIER_NOT_NULL and LAYER_NOT_NULL keep upper-case keys; ResourceManager matches
        /// names case-sensitively by default, so the key must keep the entry's exact case.
        /// </summary>
        public static string IDENTIFIER_NOT_NULL => ResourceManager.GetString("IDENTIFIER_NOT_NULL", resourceCulture);
        
        public static string LAYER_NOT_NULL => ResourceManager.GetString("LAYER_NOT_NULL", resourceCulture);
        
        /// <summary>
        /// These ArgumentNullException_ accessors only supply text; nothing here checks an argument
        /// or throws.
        /// </summary>
        public static string ArgumentNullException_EndOfOccupationCannotBeNull => ResourceManager.GetString("ArgumentNullException_EndOfOccupationCannotBeNull", resourceCulture);
        
        public static string ArgumentNullException_InstrumentSetup => ResourceManager.GetString("ArgumentNullException_InstrumentSetup", resourceCulture);
        
        public static string ArgumentNullException_StartOfOccupation => ResourceManager.GetString("ArgumentNullException_StartOfOccupation", resourceCulture);
        
        public static string AttributeKeyValuePairPrefix => ResourceManager.GetString("AttributeKeyValuePairPrefix", resourceCulture);
        
        /// <summary>
        /// AttributeKeyValuePairSeperator and KeyValueSeperator use that spelling in both the
        /// property and the key, so respelling only one of them makes the lookup return null.
        /// </summary>
        public static string AttributeKeyValuePairSeperator => ResourceManager.GetString("AttributeKeyValuePairSeperator", resourceCulture);
        
        public static string AveragingStatus => ResourceManager.GetString("AveragingStatus", resourceCulture);
        
        public static string AveragingUsage => ResourceManager.GetString("AveragingUsage", resourceCulture);
        
        public static string CodeGroup_ExclusiveStyleSettings => ResourceManager.GetString("CodeGroup_ExclusiveStyleSettings", resourceCulture);
        
        /// <summary>
        /// DX, DY and DZ are three separate entries, so code needing all three makes three lookups.
        /// </summary>
        public static string DX => ResourceManager.GetString("DX", resourceCulture);
        
        public static string DY => ResourceManager.GetString("DY", resourceCulture);
        
        public static string DZ => ResourceManager.GetString("DZ", resourceCulture);
        
        /// <summary>
        /// The DefaultReflectorName accessors share a prefix but are looked up one by one, so a
        /// missing entry gives null for that name only.
        /// </summary>
        public static string DefaultReflectorName360Mini => ResourceManager.GetString("DefaultReflectorName360Mini", resourceCulture);
        
        public static string DefaultReflectorName360Prism => ResourceManager.GetString("DefaultReflectorName360Prism", resourceCulture);
        
        public static string DefaultReflectorNameCircularPrism => ResourceManager.GetString("DefaultReflectorNameCircularPrism", resourceCulture);
        
        public static string DefaultReflectorNameHDSTarget => ResourceManager.GetString("DefaultReflectorNameHDSTarget", resourceCulture);
        
        public static string DefaultReflectorNameMPR122 => ResourceManager.GetString("DefaultReflectorNameMPR122", resourceCulture);
        
        public static string DefaultReflectorNameMiniPrism0Inch => ResourceManager.GetString("DefaultReflectorNameMiniPrism0Inch", resourceCulture);
        
        public static string DefaultReflectorNameMiniPrism2Inch => ResourceManager.GetString("DefaultReflectorNameMiniPrism2Inch", resourceCulture);
        
        public static string DefaultReflectorNameReflectiveTape => ResourceManager.GetString("DefaultReflectorNameReflectiveTape", resourceCulture);
        
        public static string DefaultReflectorNameReflectorless => ResourceManager.GetString("DefaultReflectorNameReflectorless", resourceCulture);
        
        /// <summary>
        /// Like every accessor here this may return null, which callers that format or concatenate
        /// the text have to allow for.
        /// </summary>
        public static string DoubleValueFormat => ResourceManager.GetString("DoubleValueFormat", resourceCulture);
        
        public static string EXC_Connection_Malformed => ResourceManager.GetString("EXC_Connection_Malformed", resourceCulture);
        
        public static string Error_CouldNotFormatInteger => ResourceManager.GetString("Error_CouldNotFormatInteger", resourceCulture);
        
        public static string Exception_ArgumentMustBeSpecified => ResourceManager.GetString("Exception_ArgumentMustBeSpecified", resourceCulture);
        
        public static string GNSSMeasurement_ExpectedGnssInstrumentSetup => ResourceManager.GetString("GNSSMeasurement_ExpectedGnssInstrumentSetup", resourceCulture);
        
        public static string HeightDifference => ResourceManager.GetString("HeightDifference", resourceCulture);
        
        public static string HomogenizedPosition => ResourceManager.GetString("HomogenizedPosition", resourceCulture);
        
        public static string HorizontalDistance => ResourceManager.GetString("HorizontalDistance", resourceCulture);
        
        public static string KeyValueSeperator => ResourceManager.GetString("KeyValueSeperator", resourceCulture);
        
        /// <summary>
        /// NOT_Not_implemented keeps its doubled word as part of the key, and returns text only; no
        /// exception is raised here.
        /// </summary>
        public static string NOT_Not_implemented => ResourceManager.GetString("NOT_Not_implemented", resourceCulture);
        
        /// <summary>
        /// SolutionKind_ and SolutionType_ are different prefixes, and nothing in this class links
        /// the two families of keys.
        /// </summary>
        public static string SolutionKind_IonoFree => ResourceManager.GetString("SolutionKind_IonoFree", resourceCulture);
        
        public static string SolutionKind_Raw => ResourceManager.GetString("SolutionKind_Raw", resourceCulture);
        
        public static string SolutionType_FixedAndSystemUsed => ResourceManager.GetString("SolutionType_FixedAndSystemUsed", resourceCulture);
        
        public static string TechnicalPoint => ResourceManager.GetString("TechnicalPoint", resourceCulture);
        
        public static string TheObjectIsReadOnly => ResourceManager.GetString("TheObjectIsReadOnly", resourceCulture);
        
        /// <summary>
        /// URLExPression_Minutes_UpperCase keeps its mixed-case prefix in both property and key;
        /// because lookups are case-sensitive, aligning it with the other URLExpression_ keys in
        /// one place only would break it.
        /// </summary>
        public static string URLExPression_Minutes_UpperCase => ResourceManager.GetString("URLExPression_Minutes_UpperCase", resourceCulture);
        
        /// <summary>
        /// Most URLExpression_ keys come in pairs, a plain key and one ending in _UpperCase, and
        /// each of the pair is its own resource entry with its own text.
        /// </summary>
        public static string URLExpression_DayOfMonth => ResourceManager.GetString("URLExpression_DayOfMonth", resourceCulture);
        
        public static string URLExpression_DayOfMonth_UpperCase => ResourceManager.GetString("URLExpression_DayOfMonth_UpperCase", resourceCulture);
        
        public static string URLExpression_DayOfWeek => ResourceManager.GetString("URLExpression_DayOfWeek", resourceCulture);
        
        public static string URLExpression_DayOfWeek_UpperCase => ResourceManager.GetString("URLExpression_DayOfWeek_UpperCase", resourceCulture);
        
        public static string URLExpression_DayOfYear => ResourceManager.GetString("URLExpression_DayOfYear", resourceCulture);
        
        public static string URLExpression_DayOfYear_UpperCase => ResourceManager.GetString("URLExpression_DayOfYear_UpperCase", resourceCulture);
        
        public static string URLExpression_GPSWeek => ResourceManager.GetString("URLExpression_GPSWeek", resourceCulture);
        
        public static string URLExpression_GPSWeek_UpperCase => ResourceManager.GetString("URLExpression_GPSWeek_UpperCase", resourceCulture);
        
        /// <summary>
        /// The hour keys exist in Rinex2 and Rinex3 forms, a lowercase Rinex2 form and a plain
        /// _UpperCase form; each is a separate lookup, with no fallback from one key to another.
        /// </summary>
        public static string URLExpression_HourRinex2 => ResourceManager.GetString("URLExpression_HourRinex2", resourceCulture);
        
        public static string URLExpression_HourRinex2_UpperCase => ResourceManager.GetString("URLExpression_HourRinex2_UpperCase", resourceCulture);
        
        public static string URLExpression_HourRinex3 => ResourceManager.GetString("URLExpression_HourRinex3", resourceCulture);
        
        public static string URLExpression_HourRinex3_UpperCase => ResourceManager.GetString("URLExpression_HourRinex3_UpperCase", resourceCulture);
        
        public static string URLExpression_Hour_Lowercase_Rinex2 => ResourceManager.GetString("URLExpression_Hour_Lowercase_Rinex2", resourceCulture);
        
        public static string URLExpression_Hour_UpperCase => ResourceManager.GetString("URLExpression_Hour_UpperCase", resourceCulture);
        
        public static string URLExpression_Minutes => ResourceManager.GetString("URLExpression_Minutes", resourceCulture);
        
        public static string URLExpression_Month => ResourceManager.GetString("URLExpression_Month", resourceCulture);
        
        public static string URLExpression_Month_UpperCase => ResourceManager.GetString("URLExpression_Month_UpperCase", resourceCulture);
        
        public static string URLExpression_YearWithCentury => ResourceManager.GetString("URLExpression_YearWithCentury", resourceCulture);
        
        public static string URLExpression_YearWithCentury_UpperCase => ResourceManager.GetString("URLExpression_YearWithCentury_UpperCase", resourceCulture);
        
        public static string URLExpression_YearWithoutCentury => ResourceManager.GetString("URLExpression_YearWithoutCentury", resourceCulture);
        
        public static string URLExpression_YearWithoutCentury_UpperCase => ResourceManager.GetString("URLExpression_YearWithoutCentury_UpperCase", resourceCulture);
        
        public static string Setup => ResourceManager.GetString("Setup", resourceCulture);
        
        public static string SetupCannotRevertToSetup => ResourceManager.GetString("SetupCannotRevertToSetup", resourceCulture);
        
        public static string SetupCannotRevertToSource => ResourceManager.GetString("SetupCannotRevertToSource", resourceCulture);
        
        /// <summary>
        /// cameraPoseIsNull starts in lower case in both the property and the key, unlike its
        /// neighbours, and the key must keep that case to match.
        /// </summary>
        public static string cameraPoseIsNull => ResourceManager.GetString("cameraPoseIsNull", resourceCulture);
        
        /// <summary>Texts grouped by the namespace of the type they are about.</summary>
        public static class Strings {
            /// <summary>
            /// The nested static classes hold no state; they only group accessors under a
            /// namespace-like path and read through the same ResourceManager and resourceCulture as
            /// the outer class.
            /// </summary>
            public static class Geometry {
                public static class Contracts {
                    public static class Mesh {
                        /// <summary>
                        /// The key is the nesting path joined by underscores: Strings, Geometry,
                        /// Contracts, Mesh and the property name give
                        /// Strings_Geometry_Contracts_Mesh_ArgumentValueMustBeMesh, so moving the
                        /// property to another nested class leaves the key as it is unless the
                        /// string is edited too.
                        /// </summary>
                        public static string ArgumentValueMustBeMesh => ResourceManager.GetString("Strings_Geometry_Contracts_Mesh_ArgumentValueMustBeMesh", resourceCulture);
                    }
                }
            }
        }
        
        /// <summary>
        /// TransformationSetKind_None and the StereoPair_ keys follow a Prefix_Name shape, but that
        /// is only naming; nothing in this class maps a value to its key automatically.
        /// </summary>
        public static string TransformationSetKind_None => ResourceManager.GetString("TransformationSetKind_None", resourceCulture);
        
        public static string StereoPair_None => ResourceManager.GetString("StereoPair_None", resourceCulture);
        
        public static string StereoPair_GroundControlPoint => ResourceManager.GetString("StereoPair_GroundControlPoint", resourceCulture);
        
        public static string StereoPair_CheckPoint => ResourceManager.GetString("StereoPair_CheckPoint", resourceCulture);
        
        /// <summary>
        /// TPSSetupMethod_Unknown, like the other keys here, has to be requested by its exact name.
        /// </summary>
        public static string TPSSetupMethod_Unknown => ResourceManager.GetString("TPSSetupMethod_Unknown", resourceCulture);
        
        /// <summary>
        /// UnitsNames_Length and Angles_Name return the stored text as it is; any placeholders in
        /// it are left for the caller to fill.
        /// </summary>
        public static string UnitsNames_Length => ResourceManager.GetString("UnitsNames_Length", resourceCulture);
        
        public static string Angles_Name => ResourceManager.GetString("Angles_Name", resourceCulture);
    }
}
