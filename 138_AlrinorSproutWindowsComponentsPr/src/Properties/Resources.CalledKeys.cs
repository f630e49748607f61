/*
 * Exposes localized strings as static, read-only properties of Resources, each fetching the entry
 * whose key is spelled exactly like the property. No value is stored: every get calls
 * ResourceManager.GetString with resourceCulture, so the text follows whatever culture that field
 * holds at the moment of the read, and two reads can differ if it changes in between. A key the
 * resource table lacks makes GetString return null instead of throwing, so callers get a null
 * string rather than an error. The properties are independent of one another, and their order in
 * the class has no effect.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties
{
    /// <summary>
    /// The texts that callers of this part read and that no other Resources piece looks up (looked up by the same key as the property).
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// Busy_Busy_Creating is read as its own key. The doubled Busy_ prefix is part of the
        /// literal, and ResourceManager matches the whole name, never a prefix of it.
        /// </summary>
        public static string Busy_Busy_Creating => ResourceManager.GetString("Busy_Busy_Creating", resourceCulture);

        /// <summary>
        /// The key is a string literal, not nameof. Renaming the property leaves the lookup
        /// unchanged, while editing the literal alone points the property at a different entry or
        /// at none.
        /// </summary>
        public static string Busy_Create_Object => ResourceManager.GetString("Busy_Create_Object", resourceCulture);

        /// <summary>
        /// The getter returns the stored text as it is. Any line breaks or placeholders in a
        /// tooltip come from the resource entry, not from this code.
        /// </summary>
        public static string ComparisonMapReference_Best3PointsPlane_ToolTip => ResourceManager.GetString("ComparisonMapReference_Best3PointsPlane_ToolTip", resourceCulture);

        /// <summary>
        /// When the current resourceCulture has no translation for this key, ResourceManager falls
        /// back through the parent cultures to the neutral resources before it gives up and returns
        /// null.
        /// </summary>
        public static string Controls_FileBrowserControl_CscsFieldFiles => ResourceManager.GetString("Controls_FileBrowserControl_CscsFieldFiles", resourceCulture);

        /// <summary>
        /// If a caller passes this message to string.Format and the entry is absent, the null
        /// format string makes string.Format throw ArgumentNullException. The getter itself returns
        /// null rather than throwing when only the key is missing.
        /// </summary>
        public static string CreateComparisonMap_Messages_MaxCutToleranceModeHigherThanMaxFill => ResourceManager.GetString("CreateComparisonMap_Messages_MaxCutToleranceModeHigherThanMaxFill", resourceCulture);

        /// <summary>
        /// The two CreatePoint_Validation_ keys are separate entries. A shared prefix does not
        /// group them, so each needs its own row in every culture's resource file.
        /// </summary>
        public static string CreatePoint_Validation_InvalidDate => ResourceManager.GetString("CreatePoint_Validation_InvalidDate", resourceCulture);

        public static string CreatePoint_Validation_InvalidName => ResourceManager.GetString("CreatePoint_Validation_InvalidName", resourceCulture);

        public static string ErrorMessages_NoValidInputGiven => ResourceManager.GetString("ErrorMessages_NoValidInputGiven", resourceCulture);

        /// <summary>
        /// Although the FlyoutId_ values are named as ids, they go through the same culture-aware
        /// lookup as display text. A culture-specific resource file can therefore give any of them
        /// a value that differs from the neutral one.
        /// </summary>
        public static string FlyoutId_AntennaHeight => ResourceManager.GetString("FlyoutId_AntennaHeight", resourceCulture);

        public static string FlyoutId_DOP => ResourceManager.GetString("FlyoutId_DOP", resourceCulture);

        public static string FlyoutId_EditCodeAttributes => ResourceManager.GetString("FlyoutId_EditCodeAttributes", resourceCulture);

        public static string FlyoutId_GNSS_RtkInfo => ResourceManager.GetString("FlyoutId_GNSS_RtkInfo", resourceCulture);

        public static string FlyoutId_GNSS_SatelliteSystems => ResourceManager.GetString("FlyoutId_GNSS_SatelliteSystems", resourceCulture);

        public static string FlyoutId_PositionQualityDisplayType => ResourceManager.GetString("FlyoutId_PositionQualityDisplayType", resourceCulture);

        public static string FlyoutId_RoadElement_Centerline => ResourceManager.GetString("FlyoutId_RoadElement_Centerline", resourceCulture);

        /// <summary>
        /// Flyout_MaterialLayers has no Id segment in its key, so it reads a different row from any
        /// FlyoutId_ key. The literal has to match its resource row exactly.
        /// </summary>
        public static string Flyout_MaterialLayers => ResourceManager.GetString("Flyout_MaterialLayers", resourceCulture);

        public static string GeoidFieldFile_PropertyName => ResourceManager.GetString("GeoidFieldFile_PropertyName", resourceCulture);

        /// <summary>
        /// The culture is read fresh on each get. A heading that a caller reads once and keeps will
        /// not follow a later culture change, but reading the property again will.
        /// </summary>
        public static string Heading_General => ResourceManager.GetString("Heading_General", resourceCulture);

        public static string Heading_SetOfAngles => ResourceManager.GetString("Heading_SetOfAngles", resourceCulture);

        public static string Key_CscsFieldFile_FileLocation => ResourceManager.GetString("Key_CscsFieldFile_FileLocation", resourceCulture);

        public static string MessageBox_How_Rename_Duplicate_Name => ResourceManager.GetString("MessageBox_How_Rename_Duplicate_Name", resourceCulture);

        public static string OpenFileNavigator_RootPlaceName => ResourceManager.GetString("OpenFileNavigator_RootPlaceName", resourceCulture);

        public static string PropertyCategoryName_Appearance => ResourceManager.GetString("PropertyCategoryName_Appearance", resourceCulture);

        public static string PropertyCategoryName_Basic => ResourceManager.GetString("PropertyCategoryName_Basic", resourceCulture);

        /// <summary>
        /// PropertyCategoryName_Basic2 reads a different entry from PropertyCategoryName_Basic. The
        /// trailing digit is part of the key, so the two can hold unrelated texts.
        /// </summary>
        public static string PropertyCategoryName_Basic2 => ResourceManager.GetString("PropertyCategoryName_Basic2", resourceCulture);

        /// <summary>
        /// The PropertyCategory_ keys leave out the Name segment that the PropertyCategoryName_
        /// keys above carry. Each family is looked up exactly as written, so mixing the two
        /// spellings selects different rows.
        /// </summary>
        public static string PropertyCategory_BaseAndRoverDetails => ResourceManager.GetString("PropertyCategory_BaseAndRoverDetails", resourceCulture);

        public static string PropertyCategory_CoordinateDetails => ResourceManager.GetString("PropertyCategory_CoordinateDetails", resourceCulture);

        public static string PropertyCategory_MeasurementDetails => ResourceManager.GetString("PropertyCategory_MeasurementDetails", resourceCulture);

        public static string PropertyCategory_MovingDetails => ResourceManager.GetString("PropertyCategory_MovingDetails", resourceCulture);

        public static string PropertyCategory_StaticDetails => ResourceManager.GetString("PropertyCategory_StaticDetails", resourceCulture);

        public static string PropertyCategory_TrackingDetails => ResourceManager.GetString("PropertyCategory_TrackingDetails", resourceCulture);

        /// <summary>
        /// Enu0 and Enu1 are two distinct keys. Each getter reads only its own entry, and neither
        /// is derived from the other.
        /// </summary>
        public static string PropertyDefinitionName_Baseline_Enu0 => ResourceManager.GetString("PropertyDefinitionName_Baseline_Enu0", resourceCulture);

        public static string PropertyDefinitionName_Baseline_Enu1 => ResourceManager.GetString("PropertyDefinitionName_Baseline_Enu1", resourceCulture);

        public static string PropertyDefinitionName_Baseline_LocalGrid_EllipsoidalHeight => ResourceManager.GetString("PropertyDefinitionName_Baseline_LocalGrid_EllipsoidalHeight", resourceCulture);

        public static string PropertyDefinitionName_Baseline_LocalGrid_GeoidSeparation => ResourceManager.GetString("PropertyDefinitionName_Baseline_LocalGrid_GeoidSeparation", resourceCulture);

        public static string PropertyDefinitionName_Baseline_LocalGrid_Height => ResourceManager.GetString("PropertyDefinitionName_Baseline_LocalGrid_Height", resourceCulture);

        /// <summary>
        /// Nothing here builds a key from parts. Adding another Baseline_ frame means adding both a
        /// resource row and a getter whose literal matches it.
        /// </summary>
        public static string PropertyDefinitionName_Baseline_Local_Cartesian => ResourceManager.GetString("PropertyDefinitionName_Baseline_Local_Cartesian", resourceCulture);

        public static string PropertyDefinitionName_Baseline_Local_Geodetic => ResourceManager.GetString("PropertyDefinitionName_Baseline_Local_Geodetic", resourceCulture);

        public static string PropertyDefinitionName_Baseline_Local_PositionSelector => ResourceManager.GetString("PropertyDefinitionName_Baseline_Local_PositionSelector", resourceCulture);

        public static string PropertyDefinitionName_Baseline_Wgs84_Cartesian => ResourceManager.GetString("PropertyDefinitionName_Baseline_Wgs84_Cartesian", resourceCulture);

        public static string PropertyDefinitionName_Baseline_Wgs84_Geodetic => ResourceManager.GetString("PropertyDefinitionName_Baseline_Wgs84_Geodetic", resourceCulture);

        public static string PropertyDefinitionName_Baseline_Wgs84_PositionSelector => ResourceManager.GetString("PropertyDefinitionName_Baseline_Wgs84_PositionSelector", resourceCulture);

        public static string PropertyDefinitionName_CodeAttributes => ResourceManager.GetString("PropertyDefinitionName_CodeAttributes", resourceCulture);

        public static string PropertyDefinitionName_CodeInstances => ResourceManager.GetString("PropertyDefinitionName_CodeInstances", resourceCulture);

        public static string PropertyDefinitionName_Codes => ResourceManager.GetString("PropertyDefinitionName_Codes", resourceCulture);

        /// <summary>
        /// Three keys share the ColorSettingsToleranceCommonValue stem and differ only by suffix.
        /// Because GetString compares full names, each suffix is its own translation, and the stem
        /// alone reads none of them.
        /// </summary>
        public static string PropertyDefinitionName_ColorSettingsToleranceCommonValue => ResourceManager.GetString("PropertyDefinitionName_ColorSettingsToleranceCommonValue", resourceCulture);

        public static string PropertyDefinitionName_ColorSettingsToleranceCommonValue_Surface => ResourceManager.GetString("PropertyDefinitionName_ColorSettingsToleranceCommonValue_Surface", resourceCulture);

        public static string PropertyDefinitionName_ColorSettingsToleranceCommonValue_Surface_OnlyNormal => ResourceManager.GetString("PropertyDefinitionName_ColorSettingsToleranceCommonValue_Surface_OnlyNormal", resourceCulture);

        public static string PropertyDefinitionName_ColorSettings_Tolerance => ResourceManager.GetString("PropertyDefinitionName_ColorSettings_Tolerance", resourceCulture);

        public static string PropertyDefinitionName_ColorSettings_ToleranceOnlyNormal => ResourceManager.GetString("PropertyDefinitionName_ColorSettings_ToleranceOnlyNormal", resourceCulture);

        public static string PropertyDefinitionName_ColorSettings_ToleranceShape => ResourceManager.GetString("PropertyDefinitionName_ColorSettings_ToleranceShape", resourceCulture);

        public static string PropertyDefinitionName_ColorsSettingsToleranceCommonValue_ShapeBasedOperation => ResourceManager.GetString("PropertyDefinitionName_ColorsSettingsToleranceCommonValue_ShapeBasedOperation", resourceCulture);

        public static string PropertyDefinitionName_ContainedImage => ResourceManager.GetString("PropertyDefinitionName_ContainedImage", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_CoordinateSourceAndForHeights => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_CoordinateSourceAndForHeights", resourceCulture);

        /// <summary>
        /// The CoordinatesLocalGrid_ and CoordinatesWGS84_ keys run in parallel but are fetched
        /// independently. A translation present for one frame says nothing about the matching key
        /// for the other.
        /// </summary>
        public static string PropertyDefinitionName_CoordinatesLocalGrid_ECEF => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_ECEF", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_EastingX => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_EastingX", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_Geodetic => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_Geodetic", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_GeoidSeparation => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_GeoidSeparation", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_GridHeight => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_GridHeight", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_NorthingY => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_NorthingY", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesLocalGrid_OrthometricHeight => ResourceManager.GetString("PropertyDefinitionName_CoordinatesLocalGrid_OrthometricHeight", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesWGS84_CoordinateSourceAndForHeights => ResourceManager.GetString("PropertyDefinitionName_CoordinatesWGS84_CoordinateSourceAndForHeights", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesWGS84_ECEF => ResourceManager.GetString("PropertyDefinitionName_CoordinatesWGS84_ECEF", resourceCulture);

        public static string PropertyDefinitionName_CoordinatesWGS84_Geodetic => ResourceManager.GetString("PropertyDefinitionName_CoordinatesWGS84_Geodetic", resourceCulture);

        public static string PropertyDefinitionName_EntityInspect => ResourceManager.GetString("PropertyDefinitionName_EntityInspect", resourceCulture);

        /// <summary>
        /// Each GnssReferenceStation_ entry is read whole, and no formatting or joining of texts
        /// happens in these getters.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_GridPosition => ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_GridPosition", resourceCulture);

        public static string PropertyDefinitionName_GnssReferenceStation_NetworkCredentialInfoUsername => ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_NetworkCredentialInfoUsername", resourceCulture);

        public static string PropertyDefinitionName_GnssReferenceStation_WGS84 => ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_WGS84", resourceCulture);

        public static string PropertyDefinitionName_GnssReferenceStation_WGS84Cartesian => ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_WGS84Cartesian", resourceCulture);

        public static string PropertyDefinitionName_GnssReferenceStation_WGS84Ellipsoidal => ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_WGS84Ellipsoidal", resourceCulture);

        public static string PropertyDefinitionName_GnssReferenceStation_WGS84Geocentric => ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_WGS84Geocentric", resourceCulture);

        /// <summary>
        /// The result is text only. This getter formats no number into it.
        /// </summary>
        public static string PropertyDefinitionName_MaxContoursToCreate => ResourceManager.GetString("PropertyDefinitionName_MaxContoursToCreate", resourceCulture);

        public static string PropertyDefinitionName_MinimumContourLength => ResourceManager.GetString("PropertyDefinitionName_MinimumContourLength", resourceCulture);

        public static string PropertyDefinitionName_PointNumber => ResourceManager.GetString("PropertyDefinitionName_PointNumber", resourceCulture);

        public static string PropertyDefinitionName_Settings => ResourceManager.GetString("PropertyDefinitionName_Settings", resourceCulture);

        public static string PropertyDefinitionName_SnapIntensity => ResourceManager.GetString("PropertyDefinitionName_SnapIntensity", resourceCulture);

        public static string PropertyDefinitionName_StrokeColorOnly => ResourceManager.GetString("PropertyDefinitionName_StrokeColorOnly", resourceCulture);

        public static string PropertyDefinitionName_SurfaceShadingColor => ResourceManager.GetString("PropertyDefinitionName_SurfaceShadingColor", resourceCulture);

        public static string PropertyDefinitionName_SurfaceShadingColorOnly => ResourceManager.GetString("PropertyDefinitionName_SurfaceShadingColorOnly", resourceCulture);

        public static string PropertyDefinitionName_SurfaceShadingVisible => ResourceManager.GetString("PropertyDefinitionName_SurfaceShadingVisible", resourceCulture);

        /// <summary>
        /// The three UpperTolerance keys are separate rows. A culture file that translates one but
        /// not the others falls back key by key, so one screen can show texts from two cultures.
        /// </summary>
        public static string PropertyDefinitionName_UpperToleranceAcceptable => ResourceManager.GetString("PropertyDefinitionName_UpperToleranceAcceptable", resourceCulture);

        public static string PropertyDefinitionName_UpperToleranceAcceptancePercent => ResourceManager.GetString("PropertyDefinitionName_UpperToleranceAcceptancePercent", resourceCulture);

        public static string PropertyDefinitionName_UpperToleranceCritical => ResourceManager.GetString("PropertyDefinitionName_UpperToleranceCritical", resourceCulture);

        public static string PropertyDefinitionName_VisibleArea => ResourceManager.GetString("PropertyDefinitionName_VisibleArea", resourceCulture);

        public static string PropertyDefinitionName_XEasting => ResourceManager.GetString("PropertyDefinitionName_XEasting", resourceCulture);

        public static string PropertyDefinitionName_YNorthing => ResourceManager.GetString("PropertyDefinitionName_YNorthing", resourceCulture);

        /// <summary>
        /// The PropertyGrid_New_ keys, down to PropertyGrid_New_Transformation_TwoStep, are looked
        /// up one entry at a time. None is formed by joining a prefix and a type name at run time.
        /// </summary>
        public static string PropertyGrid_New_Cscs => ResourceManager.GetString("PropertyGrid_New_Cscs", resourceCulture);

        public static string PropertyGrid_New_Ellipsoid => ResourceManager.GetString("PropertyGrid_New_Ellipsoid", resourceCulture);

        public static string PropertyGrid_New_Geoid => ResourceManager.GetString("PropertyGrid_New_Geoid", resourceCulture);

        public static string PropertyGrid_New_Projection_CassiniSoldner => ResourceManager.GetString("PropertyGrid_New_Projection_CassiniSoldner", resourceCulture);

        public static string PropertyGrid_New_Projection_DoubleStereographic => ResourceManager.GetString("PropertyGrid_New_Projection_DoubleStereographic", resourceCulture);

        public static string PropertyGrid_New_Projection_Lambert => ResourceManager.GetString("PropertyGrid_New_Projection_Lambert", resourceCulture);

        public static string PropertyGrid_New_Projection_Lambert2 => ResourceManager.GetString("PropertyGrid_New_Projection_Lambert2", resourceCulture);

        public static string PropertyGrid_New_Projection_Mercator => ResourceManager.GetString("PropertyGrid_New_Projection_Mercator", resourceCulture);

        public static string PropertyGrid_New_Projection_ObliqueMercator => ResourceManager.GetString("PropertyGrid_New_Projection_ObliqueMercator", resourceCulture);

        public static string PropertyGrid_New_Projection_PolarStereographic => ResourceManager.GetString("PropertyGrid_New_Projection_PolarStereographic", resourceCulture);

        public static string PropertyGrid_New_Projection_RectifiedSkewedOrthometric => ResourceManager.GetString("PropertyGrid_New_Projection_RectifiedSkewedOrthometric", resourceCulture);

        /// <summary>
        /// Transverse_Mercator and Transverse_Mercator_SRS are distinct keys. The longer one is not
        /// found by trimming its suffix, so each needs its own entry.
        /// </summary>
        public static string PropertyGrid_New_Projection_Transverse_Mercator => ResourceManager.GetString("PropertyGrid_New_Projection_Transverse_Mercator", resourceCulture);

        public static string PropertyGrid_New_Projection_Transverse_Mercator_SRS => ResourceManager.GetString("PropertyGrid_New_Projection_Transverse_Mercator_SRS", resourceCulture);

        public static string PropertyGrid_New_Projection_UTM => ResourceManager.GetString("PropertyGrid_New_Projection_UTM", resourceCulture);

        public static string PropertyGrid_New_Transformation_OneStep => ResourceManager.GetString("PropertyGrid_New_Transformation_OneStep", resourceCulture);

        public static string PropertyGrid_New_Transformation_Set => ResourceManager.GetString("PropertyGrid_New_Transformation_Set", resourceCulture);

        public static string PropertyGrid_New_Transformation_TwoStep => ResourceManager.GetString("PropertyGrid_New_Transformation_TwoStep", resourceCulture);

        /// <summary>
        /// Both of these keys are looked up exactly as spelled in their literals. ResourceManager
        /// matches names exactly by default, so a row spelled any other way is not found and the
        /// getter returns null.
        /// </summary>
        public static string PropertyGrid_New_TrnsformationOneStep_Exception => ResourceManager.GetString("PropertyGrid_New_TrnsformationOneStep_Exception", resourceCulture);

        public static string PropertyGrid_New_TrnsformationTwoStep_Exception => ResourceManager.GetString("PropertyGrid_New_TrnsformationTwoStep_Exception", resourceCulture);

        /// <summary>
        /// A button label bound once keeps the text of the culture in effect at that read. Only a
        /// fresh read of the property picks up a new culture.
        /// </summary>
        public static string PropertyView_Button_ConvertObject => ResourceManager.GetString("PropertyView_Button_ConvertObject", resourceCulture);

        public static string PropertyView_Button_CreateObject => ResourceManager.GetString("PropertyView_Button_CreateObject", resourceCulture);

        public static string PropertyViewer_SaveProperty => ResourceManager.GetString("PropertyViewer_SaveProperty", resourceCulture);

        /// <summary>
        /// The upper-case REF_ keys are matched case-sensitively unless IgnoreCase is set on
        /// ResourceManager. The resource rows must keep this exact casing.
        /// </summary>
        public static string REF_BASICINFO => ResourceManager.GetString("REF_BASICINFO", resourceCulture);

        public static string REF_SHAPE => ResourceManager.GetString("REF_SHAPE", resourceCulture);

        public static string REF_WGS84CARTESIANPOSITION => ResourceManager.GetString("REF_WGS84CARTESIANPOSITION", resourceCulture);

        public static string REF_WGS84ELLIPSOIDALPOSITION => ResourceManager.GetString("REF_WGS84ELLIPSOIDALPOSITION", resourceCulture);

        public static string REF_WGS84POSITIONOUTPUT => ResourceManager.GetString("REF_WGS84POSITIONOUTPUT", resourceCulture);

        public static string Settings_Infrastructure_Station_Label_Plural => ResourceManager.GetString("Settings_Infrastructure_Station_Label_Plural", resourceCulture);

        /// <summary>
        /// The ToolTip_ComparisonMap_ entries are independent rows. Each SelectedItems_ getter
        /// below reads a single shape's text, and they share nothing but the prefix.
        /// </summary>
        public static string ToolTip_ComparisonMap_MinContourLengthMinError => ResourceManager.GetString("ToolTip_ComparisonMap_MinContourLengthMinError", resourceCulture);

        public static string ToolTip_ComparisonMap_SelectedItems_Circle => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Circle", resourceCulture);

        public static string ToolTip_ComparisonMap_SelectedItems_Cone => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Cone", resourceCulture);

        public static string ToolTip_ComparisonMap_SelectedItems_Cylinder => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Cylinder", resourceCulture);

        public static string ToolTip_ComparisonMap_SelectedItems_IfcColumBeamClass => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_IfcColumBeamClass", resourceCulture);

        public static string ToolTip_ComparisonMap_SelectedItems_Line => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Line", resourceCulture);

        public static string ToolTip_ComparisonMap_SelectedItems_Plane => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Plane", resourceCulture);

        public static string ToolTip_CreateCrossSectionTemplate_Busy => ResourceManager.GetString("ToolTip_CreateCrossSectionTemplate_Busy", resourceCulture);

        /// <summary>
        /// ToolTip_Field_Minus_Than_Null is read under exactly this name. The getter returns
        /// whatever text the entry holds and applies no check of its own.
        /// </summary>
        public static string ToolTip_Field_Minus_Than_Null => ResourceManager.GetString("ToolTip_Field_Minus_Than_Null", resourceCulture);

        public static string ToolTip_TinPoints_ThirdPoint => ResourceManager.GetString("ToolTip_TinPoints_ThirdPoint", resourceCulture);

        /// <summary>
        /// The TransformationPropertyCategory_ keys, down to RotationOrigin, each fetch one
        /// caption. The 2D and 3D Helmert captions are separate rows, not one text with a number
        /// put in.
        /// </summary>
        public static string TransformationPropertyCategory_2DHelmertSettings => ResourceManager.GetString("TransformationPropertyCategory_2DHelmertSettings", resourceCulture);

        public static string TransformationPropertyCategory_3DHelmertSettings => ResourceManager.GetString("TransformationPropertyCategory_3DHelmertSettings", resourceCulture);

        public static string TransformationPropertyCategory_ApproxHeightHelmertSettings => ResourceManager.GetString("TransformationPropertyCategory_ApproxHeightHelmertSettings", resourceCulture);

        public static string TransformationPropertyCategory_ControlPointPair => ResourceManager.GetString("TransformationPropertyCategory_ControlPointPair", resourceCulture);

        public static string TransformationPropertyCategory_HeightHelmertSettings => ResourceManager.GetString("TransformationPropertyCategory_HeightHelmertSettings", resourceCulture);

        public static string TransformationPropertyCategory_HelmertSettings => ResourceManager.GetString("TransformationPropertyCategory_HelmertSettings", resourceCulture);

        public static string TransformationPropertyCategory_RotationOrigin => ResourceManager.GetString("TransformationPropertyCategory_RotationOrigin", resourceCulture);

        public static string Txt_ReadingCscs => ResourceManager.GetString("Txt_ReadingCscs", resourceCulture);

        /// <summary>
        /// A missing entry gives null here. String concatenation with + treats null as an empty
        /// string, so a message built that way loses this text silently instead of failing.
        /// </summary>
        public static string Message_WrongHandler => ResourceManager.GetString("Message_WrongHandler", resourceCulture);

        public static string PropertyGridFlyout_CTor_FlyoutNull => ResourceManager.GetString("PropertyGridFlyout_CTor_FlyoutNull", resourceCulture);

        // GNSSObstructionPresenter reads its definition key under this (obfuscated) name; looked up under the same name, not decoded.
        public static string _40064040 => ResourceManager.GetString("_40064040", resourceCulture);

        // Texts the entity presenters read: busy-ticket captions and the additional-corrections flyout image keys.
        public static string PleaseWait => ResourceManager.GetString("PleaseWait", resourceCulture);

        /// <summary>
        /// Busy_Generic is separate from the Busy_Busy_Creating and Busy_Create_Object entries
        /// earlier in the class. Each busy caption comes from its own row.
        /// </summary>
        public static string Busy_Generic => ResourceManager.GetString("Busy_Generic", resourceCulture);

        /// <summary>
        /// The image-source keys return strings like every other entry. Each culture's resource
        /// file may supply its own value, and a culture that lacks the row falls back to the
        /// neutral one.
        /// </summary>
        public static string FlyoutImageSource_EditGNSSAdditionalCorrections => ResourceManager.GetString("FlyoutImageSource_EditGNSSAdditionalCorrections", resourceCulture);

        /// <summary>
        /// The Show and Edit variants are separate keys. Changing the value of one leaves the other
        /// untouched.
        /// </summary>
        public static string FlyoutImageSource_ShowGNSSAdditionalCorrections => ResourceManager.GetString("FlyoutImageSource_ShowGNSSAdditionalCorrections", resourceCulture);
    }
}
