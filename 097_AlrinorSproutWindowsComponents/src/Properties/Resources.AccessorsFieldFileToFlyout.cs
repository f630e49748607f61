/*
 * Exposes localized texts as static read-only properties of the partial Resources class, each
 * passing its key and the shared resourceCulture to the shared ResourceManager. Nothing is cached
 * in these getters: every read performs a fresh lookup, so the text follows whichever culture
 * applies at that moment. With a null resourceCulture, ResourceManager uses the current UI culture
 * and falls back through parent cultures to the neutral resources. A key found in no resource set
 * of that chain gives null, not an exception, so callers see null for an absent entry.
 */
namespace Alrinor.Sprout.Windows.Components.Properties
{
    /// <summary>
    /// The texts whose keys Resources.AccessorsFieldFileToFlyout.HiddenKeys.cs reads through an obfuscator (left out, nothing decoded): here each is looked up
    /// under its property name, as the other resource pieces do.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// The key is a string literal, not nameof, so renaming the property keeps the old key
        /// working, while editing only the literal makes the getter return null until a resource
        /// entry with the new key exists.
        /// </summary>
        public static string FieldFile_SpacingEW => ResourceManager.GetString("FieldFile_SpacingEW", resourceCulture);

        /// <summary>
        /// SpacingEW and SpacingNS differ only in their last two letters; a copied line whose
        /// literal is not updated would show the same text for both without any error.
        /// </summary>
        public static string FieldFile_SpacingNS => ResourceManager.GetString("FieldFile_SpacingNS", resourceCulture);

        /// <summary>
        /// Unless the ResourceManager has IgnoreCase set, lookup is case-sensitive, so the casing
        /// of FieldFile_SWCorner must match the resource entry exactly.
        /// </summary>
        public static string FieldFile_SWCorner => ResourceManager.GetString("FieldFile_SWCorner", resourceCulture);

        /// <summary>
        /// The literal and the resource entry must agree letter for letter, spelling included;
        /// changing one side alone turns this property's result into null.
        /// </summary>
        public static string FileAlreadyExitsDoYouWantToOverwrite => ResourceManager.GetString("FileAlreadyExitsDoYouWantToOverwrite", resourceCulture);

        /// <summary>
        /// Singular and plural forms are separate keys; nothing here picks one by count, so the
        /// caller decides which property to read.
        /// </summary>
        public static string FilesAlreadyExitsDoYouWantToOverwrite => ResourceManager.GetString("FilesAlreadyExitsDoYouWantToOverwrite", resourceCulture);

        /// <summary>
        /// Each culture supplies these two texts independently: a culture lacking one of them gets
        /// the neutral text for that key only, while the other may still be localized.
        /// </summary>
        public static string FilesMayBeOverwriten => ResourceManager.GetString("FilesMayBeOverwriten", resourceCulture);

        public static string FilesWillBeOverwriten => ResourceManager.GetString("FilesWillBeOverwriten", resourceCulture);

        /// <summary>
        /// The label and the two mode names are three independent lookups, so a view built from
        /// them needs all three entries in each culture to appear in one language.
        /// </summary>
        public static string Flyout_Averaging_AverageMode_Label => ResourceManager.GetString("Flyout_Averaging_AverageMode_Label", resourceCulture);

        public static string Flyout_Averaging_AverageMode_Unweighted => ResourceManager.GetString("Flyout_Averaging_AverageMode_Unweighted", resourceCulture);

        public static string Flyout_Averaging_AverageMode_Weighted => ResourceManager.GetString("Flyout_Averaging_AverageMode_Weighted", resourceCulture);

        /// <summary>
        /// Filling one flyout reads many of these properties in turn, one GetString call each; if
        /// resourceCulture is null and the UI culture changes between reads, texts from two
        /// cultures can end up side by side.
        /// </summary>
        public static string Flyout_Averaging_DateTime => ResourceManager.GetString("Flyout_Averaging_DateTime", resourceCulture);

        public static string Flyout_Averaging_DeltaHeight => ResourceManager.GetString("Flyout_Averaging_DeltaHeight", resourceCulture);

        public static string Flyout_Averaging_DeltaPosition => ResourceManager.GetString("Flyout_Averaging_DeltaPosition", resourceCulture);

        /// <summary>
        /// DeltaPositionAndHeight is its own entry, not a join of DeltaPosition and DeltaHeight, so
        /// translating the parts does not change it.
        /// </summary>
        public static string Flyout_Averaging_DeltaPositionAndHeight => ResourceManager.GetString("Flyout_Averaging_DeltaPositionAndHeight", resourceCulture);

        public static string Flyout_Averaging_EllipsHeight => ResourceManager.GetString("Flyout_Averaging_EllipsHeight", resourceCulture);

        public static string Flyout_Averaging_FilterUsage => ResourceManager.GetString("Flyout_Averaging_FilterUsage", resourceCulture);

        public static string Flyout_Averaging_Latitude => ResourceManager.GetString("Flyout_Averaging_Latitude", resourceCulture);

        /// <summary>
        /// Flyout_Averaging_Limits and its _Height and _Position variants are flat keys; the
        /// underscore is plain text to ResourceManager and implies no nesting or fallback from one
        /// to another.
        /// </summary>
        public static string Flyout_Averaging_Limits => ResourceManager.GetString("Flyout_Averaging_Limits", resourceCulture);

        public static string Flyout_Averaging_Limits_Height => ResourceManager.GetString("Flyout_Averaging_Limits_Height", resourceCulture);

        public static string Flyout_Averaging_Limits_Position => ResourceManager.GetString("Flyout_Averaging_Limits_Position", resourceCulture);

        public static string Flyout_Averaging_Longitude => ResourceManager.GetString("Flyout_Averaging_Longitude", resourceCulture);

        public static string Flyout_Averaging_Quality3D => ResourceManager.GetString("Flyout_Averaging_Quality3D", resourceCulture);

        /// <summary>
        /// SdX, SdY and SdZ differ only in the final letter of the literal; a mismatch would show
        /// the wrong axis text silently, since no lookup fails.
        /// </summary>
        public static string Flyout_Averaging_SdX => ResourceManager.GetString("Flyout_Averaging_SdX", resourceCulture);

        public static string Flyout_Averaging_SdY => ResourceManager.GetString("Flyout_Averaging_SdY", resourceCulture);

        public static string Flyout_Averaging_SdZ => ResourceManager.GetString("Flyout_Averaging_SdZ", resourceCulture);

        /// <summary>
        /// A getter returns the stored string as is; any placeholders in an entry must be filled by
        /// the caller, as nothing here formats them.
        /// </summary>
        public static string Flyout_Averaging_Source => ResourceManager.GetString("Flyout_Averaging_Source", resourceCulture);

        public static string Flyout_Averaging_Station => ResourceManager.GetString("Flyout_Averaging_Station", resourceCulture);

        public static string Flyout_Averaging_Usage => ResourceManager.GetString("Flyout_Averaging_Usage", resourceCulture);

        /// <summary>
        /// ComputeScaleByDistance and ComputeScaleByPoints are distinct keys sharing a prefix;
        /// prefix matching plays no part in ResourceManager lookups.
        /// </summary>
        public static string Flyout_ComputeScaleByDistance => ResourceManager.GetString("Flyout_ComputeScaleByDistance", resourceCulture);

        public static string Flyout_ComputeScaleByPoints => ResourceManager.GetString("Flyout_ComputeScaleByPoints", resourceCulture);

        /// <summary>
        /// The three ComputeShift deltas are looked up separately; leaving one out of a culture
        /// gives the neutral text for that field alone.
        /// </summary>
        public static string Flyout_ComputeShift_DeltaEasting => ResourceManager.GetString("Flyout_ComputeShift_DeltaEasting", resourceCulture);

        public static string Flyout_ComputeShift_DeltaHeight => ResourceManager.GetString("Flyout_ComputeShift_DeltaHeight", resourceCulture);

        public static string Flyout_ComputeShift_DeltaNorthing => ResourceManager.GetString("Flyout_ComputeShift_DeltaNorthing", resourceCulture);

        /// <summary>
        /// Header keys for the control point pairs are long literals; a typo in any segment returns
        /// null instead of raising an error.
        /// </summary>
        public static string Flyout_ControlPointPairs_Header_ControlPointUsage => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ControlPointUsage", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_EllipsoidalHeight => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_EllipsoidalHeight", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_Height => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_Height", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_LocalCartesianX => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_LocalCartesianX", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_LocalCartesianY => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_LocalCartesianY", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_LocalCartesianZ => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_LocalCartesianZ", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_PointId => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_PointId", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Destination_PointRole => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Destination_PointRole", resourceCulture);

        /// <summary>
        /// The Residual headers come in two sets, Easting, Northing and Height or X, Y and Z; each
        /// is made of separate entries, so the caller picks the set and reads three properties.
        /// </summary>
        public static string Flyout_ControlPointPairs_Header_ResidualEasting => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ResidualEasting", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_ResidualHeight => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ResidualHeight", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_ResidualNorthing => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ResidualNorthing", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_ResidualX => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ResidualX", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_ResidualY => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ResidualY", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_ResidualZ => ResourceManager.GetString("Flyout_ControlPointPairs_Header_ResidualZ", resourceCulture);

        /// <summary>
        /// Source and Destination headers mirror each other only by naming; each side has its own
        /// keys, so a text changed on one side leaves the other untouched.
        /// </summary>
        public static string Flyout_ControlPointPairs_Header_Source_PointId => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_PointId", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Source_PointRole => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_PointRole", resourceCulture);

        /// <summary>
        /// The WGS84 source headers are six separate entries for the Cartesian and geographic
        /// forms; each must exist in the neutral resources for the fallback to yield text.
        /// </summary>
        public static string Flyout_ControlPointPairs_Header_Source_WGS84CartesianX => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_WGS84CartesianX", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Source_WGS84CartesianY => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_WGS84CartesianY", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Source_WGS84CartesianZ => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_WGS84CartesianZ", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Source_WGS84EllHeight => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_WGS84EllHeight", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Source_WGS84Latitude => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_WGS84Latitude", resourceCulture);

        public static string Flyout_ControlPointPairs_Header_Source_WGS84Longitude => ResourceManager.GetString("Flyout_ControlPointPairs_Header_Source_WGS84Longitude", resourceCulture);

        /// <summary>
        /// The EditColorRamp texts are read one key at a time, like every property here, so the
        /// order of these properties has no effect on lookup.
        /// </summary>
        public static string Flyout_EditColorRamp_Colors => ResourceManager.GetString("Flyout_EditColorRamp_Colors", resourceCulture);

        public static string Flyout_EditColorRamp_DistributionKind => ResourceManager.GetString("Flyout_EditColorRamp_DistributionKind", resourceCulture);

        public static string Flyout_EditColorRamp_Header_Position_Percentage => ResourceManager.GetString("Flyout_EditColorRamp_Header_Position_Percentage", resourceCulture);

        public static string Flyout_EditColorRamp_Level => ResourceManager.GetString("Flyout_EditColorRamp_Level", resourceCulture);

        /// <summary>
        /// The four Level variants are siblings of Flyout_EditColorRamp_Level, not fallbacks to it:
        /// a variant absent from every culture returns null, never the plain Level text.
        /// </summary>
        public static string Flyout_EditColorRamp_Level_LowerTolerance => ResourceManager.GetString("Flyout_EditColorRamp_Level_LowerTolerance", resourceCulture);

        public static string Flyout_EditColorRamp_Level_UpperTolerance => ResourceManager.GetString("Flyout_EditColorRamp_Level_UpperTolerance", resourceCulture);

        public static string Flyout_EditColorRamp_Level_WithinTolerance => ResourceManager.GetString("Flyout_EditColorRamp_Level_WithinTolerance", resourceCulture);

        public static string Flyout_EditColorRamp_Level_ZeroDifference => ResourceManager.GetString("Flyout_EditColorRamp_Level_ZeroDifference", resourceCulture);

        public static string Flyout_EditColorRamp_Name => ResourceManager.GetString("Flyout_EditColorRamp_Name", resourceCulture);

        public static string Flyout_EditColorRamp_Steps => ResourceManager.GetString("Flyout_EditColorRamp_Steps", resourceCulture);

        public static string Flyout_EditColorRamp_StepSize => ResourceManager.GetString("Flyout_EditColorRamp_StepSize", resourceCulture);

        /// <summary>
        /// The CoordinateSystem and ProjectionAndHeight texts here are distinct from the
        /// Flyout_ProjectionAndHeight_GroupHeader key further down; each is read on its own.
        /// </summary>
        public static string Flyout_EditGeometricPPM_CoordinateSystem => ResourceManager.GetString("Flyout_EditGeometricPPM_CoordinateSystem", resourceCulture);

        public static string Flyout_EditGeometricPPM_ProjectionAndHeight => ResourceManager.GetString("Flyout_EditGeometricPPM_ProjectionAndHeight", resourceCulture);

        /// <summary>
        /// Each GsiExportContent key is independent; reading one gives no signal about whether the
        /// others exist.
        /// </summary>
        public static string Flyout_EditGsiExportContent_TechnicalPointContent => ResourceManager.GetString("Flyout_EditGsiExportContent_TechnicalPointContent", resourceCulture);

        public static string Flyout_EditGsiExportContent_TPSInstrumentSetupContent => ResourceManager.GetString("Flyout_EditGsiExportContent_TPSInstrumentSetupContent", resourceCulture);

        public static string Flyout_EditGsiExportContent_TPSMeasurementContent => ResourceManager.GetString("Flyout_EditGsiExportContent_TPSMeasurementContent", resourceCulture);

        public static string Flyout_EditGsiExportContent_TPSSetupObservationContent => ResourceManager.GetString("Flyout_EditGsiExportContent_TPSSetupObservationContent", resourceCulture);

        public static string Flyout_EditUrlTitle => ResourceManager.GetString("Flyout_EditUrlTitle", resourceCulture);

        /// <summary>
        /// The getters return the stored text, so any change to an abbreviation is made in its
        /// resource entry, not here.
        /// </summary>
        public static string Flyout_GNSSAntennaCalibration_Abbreviation_Degree => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_Abbreviation_Degree", resourceCulture);

        public static string Flyout_GNSSAntennaCalibration_Abbreviation_Millimeter => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_Abbreviation_Millimeter", resourceCulture);

        public static string Flyout_GNSSAntennaCalibration_Azimuth => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_Azimuth", resourceCulture);

        public static string Flyout_GNSSAntennaCalibration_Elevation => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_Elevation", resourceCulture);

        public static string Flyout_GNSSAntennaCalibration_ElevationAndAzimuth => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_ElevationAndAzimuth", resourceCulture);

        public static string Flyout_GNSSAntennaCalibration_PCV => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_PCV", resourceCulture);

        public static string Flyout_GNSSAntennaCalibration_Plot => ResourceManager.GetString("Flyout_GNSSAntennaCalibration_Plot", resourceCulture);

        /// <summary>
        /// In these keys, underscores separate segments of one flat literal; E5ab_B2a and the
        /// similar keys are matched whole, so each must be copied exactly.
        /// </summary>
        public static string Flyout_GNSSObservationStatistic_E5ab_B2a => ResourceManager.GetString("Flyout_GNSSObservationStatistic_E5ab_B2a", resourceCulture);

        public static string Flyout_GNSSObservationStatistic_E5b => ResourceManager.GetString("Flyout_GNSSObservationStatistic_E5b", resourceCulture);

        public static string Flyout_GNSSObservationStatistic_E6 => ResourceManager.GetString("Flyout_GNSSObservationStatistic_E6", resourceCulture);

        public static string Flyout_GNSSObservationStatistic_L1_B1_E1 => ResourceManager.GetString("Flyout_GNSSObservationStatistic_L1_B1_E1", resourceCulture);

        public static string Flyout_GNSSObservationStatistic_L2_B2 => ResourceManager.GetString("Flyout_GNSSObservationStatistic_L2_B2", resourceCulture);

        public static string Flyout_GNSSObservationStatistic_L5_E5a_B3 => ResourceManager.GetString("Flyout_GNSSObservationStatistic_L5_E5a_B3", resourceCulture);

        /// <summary>
        /// Error, Info and Warning are three plain texts; mapping a severity to one of them is left
        /// to the caller.
        /// </summary>
        public static string Flyout_GNSSProcessingError_Error => ResourceManager.GetString("Flyout_GNSSProcessingError_Error", resourceCulture);

        public static string Flyout_GNSSProcessingError_Info => ResourceManager.GetString("Flyout_GNSSProcessingError_Info", resourceCulture);

        public static string Flyout_GNSSProcessingError_Warning => ResourceManager.GetString("Flyout_GNSSProcessingError_Warning", resourceCulture);

        /// <summary>
        /// Temperature and CalibrationTemperature are separate keys; the shorter one is not a
        /// prefix match for the longer.
        /// </summary>
        public static string Flyout_LevelStaffCorrection_CalibrationTemperature => ResourceManager.GetString("Flyout_LevelStaffCorrection_CalibrationTemperature", resourceCulture);

        public static string Flyout_LevelStaffCorrection_ExpansionCoefficient => ResourceManager.GetString("Flyout_LevelStaffCorrection_ExpansionCoefficient", resourceCulture);

        /// <summary>
        /// The _Unit entry is read apart from ExpansionCoefficient, so a label and its unit may
        /// come from different cultures if only one is localized.
        /// </summary>
        public static string Flyout_LevelStaffCorrection_ExpansionCoefficient_Unit => ResourceManager.GetString("Flyout_LevelStaffCorrection_ExpansionCoefficient_Unit", resourceCulture);

        public static string Flyout_LevelStaffCorrection_Temperature => ResourceManager.GetString("Flyout_LevelStaffCorrection_Temperature", resourceCulture);

        /// <summary>
        /// Flyout_Projection_Name is unrelated to the ProjectionParameters or
        /// ProjectionAndHeightView keys despite the shared prefix; each lookup uses the full
        /// literal.
        /// </summary>
        public static string Flyout_Projection_Name => ResourceManager.GetString("Flyout_Projection_Name", resourceCulture);

        public static string Flyout_ProjectionAndHeight_GroupHeader => ResourceManager.GetString("Flyout_ProjectionAndHeight_GroupHeader", resourceCulture);

        /// <summary>
        /// The ProjectionAndHeightView PPM texts are separate entries; editing one leaves the
        /// others as they are in each culture.
        /// </summary>
        public static string Flyout_ProjectionAndHeightView_Geometric_PPM => ResourceManager.GetString("Flyout_ProjectionAndHeightView_Geometric_PPM", resourceCulture);

        public static string Flyout_ProjectionAndHeightView_Ground_Height => ResourceManager.GetString("Flyout_ProjectionAndHeightView_Ground_Height", resourceCulture);

        public static string Flyout_ProjectionAndHeightView_Height_PPM => ResourceManager.GetString("Flyout_ProjectionAndHeightView_Height_PPM", resourceCulture);

        public static string Flyout_ProjectionAndHeightView_Offset_To_CM => ResourceManager.GetString("Flyout_ProjectionAndHeightView_Offset_To_CM", resourceCulture);

        public static string Flyout_ProjectionAndHeightView_Projection_PPM => ResourceManager.GetString("Flyout_ProjectionAndHeightView_Projection_PPM", resourceCulture);

        public static string Flyout_ProjectionAndHeightView_Scale_At_CM => ResourceManager.GetString("Flyout_ProjectionAndHeightView_Scale_At_CM", resourceCulture);

        public static string Flyout_ProjectionAndHeightView_User_defined_PPM => ResourceManager.GetString("Flyout_ProjectionAndHeightView_User_defined_PPM", resourceCulture);

        /// <summary>
        /// Angle and AngleKind are separate entries; reading Angle never returns the AngleKind text
        /// or the reverse.
        /// </summary>
        public static string Flyout_ProjectionParameters_Angle => ResourceManager.GetString("Flyout_ProjectionParameters_Angle", resourceCulture);

        public static string Flyout_ProjectionParameters_AngleKind => ResourceManager.GetString("Flyout_ProjectionParameters_AngleKind", resourceCulture);

        public static string Flyout_ProjectionParameters_False_Easting => ResourceManager.GetString("Flyout_ProjectionParameters_False_Easting", resourceCulture);

        public static string Flyout_ProjectionParameters_False_Northing => ResourceManager.GetString("Flyout_ProjectionParameters_False_Northing", resourceCulture);

        public static string Flyout_ProjectionParameters_FirstParallel => ResourceManager.GetString("Flyout_ProjectionParameters_FirstParallel", resourceCulture);

        public static string Flyout_ProjectionParameters_Hemisphere => ResourceManager.GetString("Flyout_ProjectionParameters_Hemisphere", resourceCulture);

        /// <summary>
        /// The digit in Lambda0 and Phi0 is part of the literal key and must appear in the resource
        /// entry name as well.
        /// </summary>
        public static string Flyout_ProjectionParameters_Lambda0 => ResourceManager.GetString("Flyout_ProjectionParameters_Lambda0", resourceCulture);

        public static string Flyout_ProjectionParameters_Parallel => ResourceManager.GetString("Flyout_ProjectionParameters_Parallel", resourceCulture);

        public static string Flyout_ProjectionParameters_Phi0 => ResourceManager.GetString("Flyout_ProjectionParameters_Phi0", resourceCulture);

        public static string Flyout_ProjectionParameters_RectifyKind => ResourceManager.GetString("Flyout_ProjectionParameters_RectifyKind", resourceCulture);

        public static string Flyout_ProjectionParameters_Scale => ResourceManager.GetString("Flyout_ProjectionParameters_Scale", resourceCulture);

        /// <summary>
        /// Scale_Default is not a fallback for Scale: if the Scale entry is missing from every
        /// culture, Flyout_ProjectionParameters_Scale returns null rather than this text.
        /// </summary>
        public static string Flyout_ProjectionParameters_Scale_Default => ResourceManager.GetString("Flyout_ProjectionParameters_Scale_Default", resourceCulture);

        /// <summary>
        /// Being static, these properties are read through the class name with no instance;
        /// SecondParallel, like FirstParallel, is its own entry.
        /// </summary>
        public static string Flyout_ProjectionParameters_SecondParallel => ResourceManager.GetString("Flyout_ProjectionParameters_SecondParallel", resourceCulture);
    }
}
