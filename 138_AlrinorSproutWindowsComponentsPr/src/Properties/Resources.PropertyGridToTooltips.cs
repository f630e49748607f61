/*
 * Exposes localized user-interface text for the property viewer as static read-only properties of
 * the partial Resources class, each of which looks its text up by a key string identical to the
 * property's own name. Every getter passes that key and the shared resourceCulture field to
 * ResourceManager.GetString, so all members resolve against the same culture setting and the same
 * resource manager declared elsewhere in the class. Nothing is cached here: each read performs a
 * fresh lookup, so a change to resourceCulture affects the very next access. Renaming a property
 * leaves its key literal untouched, so the two must be kept in step by hand.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

public partial class Resources
{
    /// <summary>
    /// Each read runs a full lookup. When resourceCulture is null, ResourceManager uses the calling
    /// thread's current UI culture. A key missing from that culture falls back through parent
    /// cultures to the neutral resources. If no entry exists anywhere, GetString returns null
    /// instead of throwing, so bindings can receive null. It throws InvalidOperationException if
    /// the entry holds a non-string value, and MissingManifestResourceException if no usable
    /// resource set can be found at all.
    /// </summary>
    public static string PropertyGrid_Create_New_Height_Observation => ResourceManager.GetString("PropertyGrid_Create_New_Height_Observation", resourceCulture);

    /// <summary>
    /// Keys are compared case-sensitively unless the manager's IgnoreCase property is set. Every
    /// literal here must therefore match its resource entry character for character, including
    /// casing and underscores.
    /// </summary>
    public static string PropertyGrid_Create_New_HorizontalAlignment => ResourceManager.GetString("PropertyGrid_Create_New_HorizontalAlignment", resourceCulture);

    /// <summary>
    /// This key and PropertyGrid_Line are separate entries, so changing the text of one never
    /// changes the other, even if they currently read alike.
    /// </summary>
    public static string PropertyGrid_Create_New_Line => ResourceManager.GetString("PropertyGrid_Create_New_Line", resourceCulture);

    public static string PropertyGrid_Create_New_MaterialLayer => ResourceManager.GetString("PropertyGrid_Create_New_MaterialLayer", resourceCulture);

    /// <summary>
    /// The generic observation key is independent of the height-observation key above it; each
    /// string is fetched and translated on its own.
    /// </summary>
    public static string PropertyGrid_Create_New_Observation => ResourceManager.GetString("PropertyGrid_Create_New_Observation", resourceCulture);

    public static string PropertyGrid_Create_New_Point => ResourceManager.GetString("PropertyGrid_Create_New_Point", resourceCulture);

    public static string PropertyGrid_Create_New_Road => ResourceManager.GetString("PropertyGrid_Create_New_Road", resourceCulture);

    public static string PropertyGrid_Create_New_Station => ResourceManager.GetString("PropertyGrid_Create_New_Station", resourceCulture);

    /// <summary>
    /// This key spells Vertical_Alignment with an underscore, while the horizontal counterpart uses
    /// HorizontalAlignment without one. Each literal follows its own resource entry, so neither
    /// spelling may be normalized without renaming the entry too.
    /// </summary>
    public static string PropertyGrid_Create_New_Vertical_Alignment => ResourceManager.GetString("PropertyGrid_Create_New_Vertical_Alignment", resourceCulture);

    /// <summary>
    /// The removal tooltips that follow share one shape,
    /// PropertyGrid_&lt;Context&gt;_ToolTip_&lt;Action&gt;. That shape is only a naming convention;
    /// the lookup treats the whole key as an opaque string.
    /// </summary>
    public static string PropertyGrid_FeaturePoints_ToolTip_RemoveFromFeature => ResourceManager.GetString("PropertyGrid_FeaturePoints_ToolTip_RemoveFromFeature", resourceCulture);

    public static string PropertyGrid_ImageGroup_ToolTip_RemoveFromImageGroup => ResourceManager.GetString("PropertyGrid_ImageGroup_ToolTip_RemoveFromImageGroup", resourceCulture);

    public static string PropertyGrid_Line => ResourceManager.GetString("PropertyGrid_Line", resourceCulture);

    /// <summary>
    /// The PropertyGrid_New_ keys form a separate family from the PropertyGrid_Create_New_ keys
    /// above. A maintainer adding an entry has to pick the family whose resource key actually
    /// exists.
    /// </summary>
    public static string PropertyGrid_New_Alignment => ResourceManager.GetString("PropertyGrid_New_Alignment", resourceCulture);

    public static string PropertyGrid_New_ComparisonMap => ResourceManager.GetString("PropertyGrid_New_ComparisonMap", resourceCulture);

    public static string PropertyGrid_New_CutFillMap => ResourceManager.GetString("PropertyGrid_New_CutFillMap", resourceCulture);

    public static string PropertyGrid_New_GNSSAntenna => ResourceManager.GetString("PropertyGrid_New_GNSSAntenna", resourceCulture);

    public static string PropertyGrid_New_HorizontalAlignment => ResourceManager.GetString("PropertyGrid_New_HorizontalAlignment", resourceCulture);

    public static string PropertyGrid_New_MaterialLayer => ResourceManager.GetString("PropertyGrid_New_MaterialLayer", resourceCulture);

    /// <summary>
    /// The lowercase p in New_point makes this a different key from any Point spelling. With
    /// case-sensitive lookup, writing New_Point here would find no entry and return null.
    /// </summary>
    public static string PropertyGrid_New_point => ResourceManager.GetString("PropertyGrid_New_point", resourceCulture);

    public static string PropertyGrid_New_Road => ResourceManager.GetString("PropertyGrid_New_Road", resourceCulture);

    /// <summary>
    /// The 2D and 3D transformation keys differ only in their suffix; each resolves to its own
    /// translated entry.
    /// </summary>
    public static string PropertyGrid_New_Transformation_Classical2D => ResourceManager.GetString("PropertyGrid_New_Transformation_Classical2D", resourceCulture);

    public static string PropertyGrid_New_Transformation_Classical3D => ResourceManager.GetString("PropertyGrid_New_Transformation_Classical3D", resourceCulture);

    public static string PropertyGrid_New_VerticalAlignment => ResourceManager.GetString("PropertyGrid_New_VerticalAlignment", resourceCulture);

    /// <summary>
    /// The point-role keys supply display text only; the getter returns whatever the resource holds
    /// for the active culture and performs no mapping of its own.
    /// </summary>
    public static string PropertyGrid_PointRole_PointOfInterest => ResourceManager.GetString("PropertyGrid_PointRole_PointOfInterest", resourceCulture);

    public static string PropertyGrid_PointRole_ScanPoint => ResourceManager.GetString("PropertyGrid_PointRole_ScanPoint", resourceCulture);

    public static string PropertyGrid_Road_ToolTip_RemoveTargetSurface => ResourceManager.GetString("PropertyGrid_Road_ToolTip_RemoveTargetSurface", resourceCulture);

    public static string PropertyGrid_ScanGroup_ToolTip_RemoveFromScanGroup => ResourceManager.GetString("PropertyGrid_ScanGroup_ToolTip_RemoveFromScanGroup", resourceCulture);

    public static string PropertyGrid_StationScale_ToolTip_RemoveStationScale => ResourceManager.GetString("PropertyGrid_StationScale_ToolTip_RemoveStationScale", resourceCulture);

    public static string PropertyGrid_StereoPair_ToolTip_RemoveImageObservation => ResourceManager.GetString("PropertyGrid_StereoPair_ToolTip_RemoveImageObservation", resourceCulture);

    public static string PropertyGrid_Surface => ResourceManager.GetString("PropertyGrid_Surface", resourceCulture);

    public static string PropertyGrid_ToolTip_AddPointsOfInterestFromAlignmentToLibrary => ResourceManager.GetString("PropertyGrid_ToolTip_AddPointsOfInterestFromAlignmentToLibrary", resourceCulture);

    public static string PropertyGrid_ToolTip_AddToLibraryPoints => ResourceManager.GetString("PropertyGrid_ToolTip_AddToLibraryPoints", resourceCulture);

    public static string PropertyGrid_ToolTip_CreateLibraryPoint => ResourceManager.GetString("PropertyGrid_ToolTip_CreateLibraryPoint", resourceCulture);

    /// <summary>
    /// These PropertyName_ keys are fetched exactly like the rest; the displayed text comes
    /// entirely from the resource file, not from the property name.
    /// </summary>
    public static string PropertyName_dx => ResourceManager.GetString("PropertyName_dx", resourceCulture);

    public static string PropertyName_dy => ResourceManager.GetString("PropertyName_dy", resourceCulture);

    public static string PropertyName_PixelSizeX => ResourceManager.GetString("PropertyName_PixelSizeX", resourceCulture);

    public static string PropertyName_PixelSizeY => ResourceManager.GetString("PropertyName_PixelSizeY", resourceCulture);

    /// <summary>
    /// As with the other short-named keys, the returned value is only the resource text and carries
    /// no computed value.
    /// </summary>
    public static string PropertyName_Rx => ResourceManager.GetString("PropertyName_Rx", resourceCulture);

    public static string PropertyName_Ry => ResourceManager.GetString("PropertyName_Ry", resourceCulture);

    public static string PropertyName_ScaleX => ResourceManager.GetString("PropertyName_ScaleX", resourceCulture);

    public static string PropertyName_ScaleY => ResourceManager.GetString("PropertyName_ScaleY", resourceCulture);

    /// <summary>
    /// The button captions are resolved per read, so a caption shown after resourceCulture changes
    /// picks up the new culture.
    /// </summary>
    public static string PropertyView_Button_Apply => ResourceManager.GetString("PropertyView_Button_Apply", resourceCulture);

    public static string PropertyView_Button_Cancel => ResourceManager.GetString("PropertyView_Button_Cancel", resourceCulture);

    public static string PropertyView_Button_Convert => ResourceManager.GetString("PropertyView_Button_Convert", resourceCulture);

    public static string PropertyView_Button_Create => ResourceManager.GetString("PropertyView_Button_Create", resourceCulture);

    /// <summary>
    /// This returns the localized default instrument name; if the entry is absent the result is
    /// null, not a fallback literal.
    /// </summary>
    public static string PropertyViewModel_CreateStation_DefaultInstrumentName_Unknown => ResourceManager.GetString("PropertyViewModel_CreateStation_DefaultInstrumentName_Unknown", resourceCulture);

    /// <summary>
    /// The key literal, including its doubled and trailing underscores, must be reproduced exactly
    /// as the entry is named; altering the spelling would make the getter return null.
    /// </summary>
    public static string PropertyViewModel_OnCreateOperationExcuted_Operation_failed__see_logfile => ResourceManager.GetString("PropertyViewModel_OnCreateOperationExcuted_Operation_failed__see_logfile", resourceCulture);

    /// <summary>
    /// This key ends in a trailing underscore that is part of the name, so it must stay when the
    /// literal is edited.
    /// </summary>
    public static string PropertyViewModel_OnModifyOperationExecuted_Modify_operation_failed__see_logfile_ => ResourceManager.GetString("PropertyViewModel_OnModifyOperationExecuted_Modify_operation_failed__see_logfile_", resourceCulture);

    /// <summary>
    /// From here on the keys carry no common prefix; the getters still follow the rule that the
    /// literal equals the property name.
    /// </summary>
    public static string Quick_Code => ResourceManager.GetString("Quick_Code", resourceCulture);

    public static string ReduceForesights => ResourceManager.GetString("ReduceForesights", resourceCulture);

    public static string RibbonBar_NewPoint => ResourceManager.GetString("RibbonBar_NewPoint", resourceCulture);

    public static string SegmentId => ResourceManager.GetString("SegmentId", resourceCulture);

    /// <summary>
    /// Shading_color and Stroke_color use a lowercase c while Stroke_Thickness is capitalized. Each
    /// must match its own entry under case-sensitive lookup.
    /// </summary>
    public static string Shading_color => ResourceManager.GetString("Shading_color", resourceCulture);

    public static string ShowEquations => ResourceManager.GetString("ShowEquations", resourceCulture);

    public static string ShowHorizontalAlignment => ResourceManager.GetString("ShowHorizontalAlignment", resourceCulture);

    public static string ShowImageViewer => ResourceManager.GetString("ShowImageViewer", resourceCulture);

    public static string ShowVerticalAlignment => ResourceManager.GetString("ShowVerticalAlignment", resourceCulture);

    public static string Stroke_color => ResourceManager.GetString("Stroke_color", resourceCulture);

    public static string Stroke_Thickness => ResourceManager.GetString("Stroke_Thickness", resourceCulture);

    public static string Style_Option => ResourceManager.GetString("Style_Option", resourceCulture);

    /// <summary>
    /// The two TechnicalPointPresenter tooltips are distinct entries; one getter's text is not
    /// derived from the other's.
    /// </summary>
    public static string TechnicalPointPresenter_ConvertToSelectedLocalPosition_Tooltip => ResourceManager.GetString("TechnicalPointPresenter_ConvertToSelectedLocalPosition_Tooltip", resourceCulture);

    public static string TechnicalPointPresenter_ConvertToSelectedWgs84Position_Tooltip => ResourceManager.GetString("TechnicalPointPresenter_ConvertToSelectedWgs84Position_Tooltip", resourceCulture);

    /// <summary>
    /// This key has a double underscore after Tooltip, unlike the single underscore in
    /// Tooltip_Show_GNSS_DOP. The getter must keep the exact literal for the lookup to succeed.
    /// </summary>
    public static string Tooltip__Show_GNSS_SatelliteSystems => ResourceManager.GetString("Tooltip__Show_GNSS_SatelliteSystems", resourceCulture);

    /// <summary>
    /// The three invalid-point tooltips are separate entries, one per point position. A culture
    /// lacking one of them falls back independently of the other two.
    /// </summary>
    public static string ToolTip_ComparisonMap_InvalidFirstPoint => ResourceManager.GetString("ToolTip_ComparisonMap_InvalidFirstPoint", resourceCulture);

    public static string ToolTip_ComparisonMap_InvalidSecondPoint => ResourceManager.GetString("ToolTip_ComparisonMap_InvalidSecondPoint", resourceCulture);

    public static string ToolTip_ComparisonMap_InvalidThirdPoint => ResourceManager.GetString("ToolTip_ComparisonMap_InvalidThirdPoint", resourceCulture);

    public static string ToolTip_ComparisonMap_Reference_SelectedItems_PointCloud => ResourceManager.GetString("ToolTip_ComparisonMap_Reference_SelectedItems_PointCloud", resourceCulture);

    /// <summary>
    /// The SelectedItems variants differ only by suffix. Each suffix names a separate entry, so
    /// adding a new variant means adding both a resource entry and a matching getter.
    /// </summary>
    public static string ToolTip_ComparisonMap_SelectedItems => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems", resourceCulture);

    public static string ToolTip_ComparisonMap_SelectedItems_Feature => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Feature", resourceCulture);

    public static string ToolTip_ComparisonMap_SelectedItems_Ifc => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Ifc", resourceCulture);

    public static string ToolTip_ComparisonMap_SelectedItems_PointCloud => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_PointCloud", resourceCulture);

    public static string ToolTip_ComparisonMap_SelectedItems_PointCloudGroup => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_PointCloudGroup", resourceCulture);

    public static string ToolTip_ComparisonMap_SelectedItems_Points => ResourceManager.GetString("ToolTip_ComparisonMap_SelectedItems_Points", resourceCulture);

    /// <summary>
    /// Both ToolTip_ and Tooltip_ prefixes occur among these keys. Because lookup is
    /// case-sensitive, a new key must use exactly the casing of its resource entry, not whichever
    /// prefix its neighbours use.
    /// </summary>
    public static string Tooltip_Compute_Average_Point => ResourceManager.GetString("Tooltip_Compute_Average_Point", resourceCulture);

    public static string Tooltip_ConvertToLibraryObject => ResourceManager.GetString("Tooltip_ConvertToLibraryObject", resourceCulture);

    public static string Tooltip_CreateControlPoint => ResourceManager.GetString("Tooltip_CreateControlPoint", resourceCulture);

    public static string Tooltip_Edit_AdditionalCorrections => ResourceManager.GetString("Tooltip_Edit_AdditionalCorrections", resourceCulture);

    public static string Tooltip_Edit_Image_Observations => ResourceManager.GetString("Tooltip_Edit_Image_Observations", resourceCulture);

    public static string Tooltip_EditAlignment => ResourceManager.GetString("Tooltip_EditAlignment", resourceCulture);

    public static string Tooltip_EditCrossSectionTemplate => ResourceManager.GetString("Tooltip_EditCrossSectionTemplate", resourceCulture);

    public static string Tooltip_EditStaffCorrection => ResourceManager.GetString("Tooltip_EditStaffCorrection", resourceCulture);

    public static string ToolTip_EditTimeSeriesPoint => ResourceManager.GetString("ToolTip_EditTimeSeriesPoint", resourceCulture);

    public static string Tooltip_ExportToGlobal => ResourceManager.GetString("Tooltip_ExportToGlobal", resourceCulture);

    /// <summary>
    /// The validation-message tooltips are plain strings with no placeholders handled here. Any
    /// formatting with values would be done by the caller after retrieval.
    /// </summary>
    public static string ToolTip_Field_Must_Not_Be_Empty => ResourceManager.GetString("ToolTip_Field_Must_Not_Be_Empty", resourceCulture);

    public static string ToolTip_Field_Name_Is_Empty_Or_Already_Exists => ResourceManager.GetString("ToolTip_Field_Name_Is_Empty_Or_Already_Exists", resourceCulture);

    public static string ToolTip_Field_Reference_And_Targets_Must_Be_Different => ResourceManager.GetString("ToolTip_Field_Reference_And_Targets_Must_Be_Different", resourceCulture);

    public static string ToolTip_InvalidRange => ResourceManager.GetString("ToolTip_InvalidRange", resourceCulture);

    /// <summary>
    /// The Open...Wizard tooltips each resolve independently, so a missing translation for one
    /// wizard does not affect the others.
    /// </summary>
    public static string Tooltip_OpenGeoreferencingWizard => ResourceManager.GetString("Tooltip_OpenGeoreferencingWizard", resourceCulture);

    public static string Tooltip_OpenImageGroupViewer => ResourceManager.GetString("Tooltip_OpenImageGroupViewer", resourceCulture);

    public static string Tooltip_OpenLevelLineProcessingWizard => ResourceManager.GetString("Tooltip_OpenLevelLineProcessingWizard", resourceCulture);

    public static string Tooltip_OpenSetsOfAnglesWizard => ResourceManager.GetString("Tooltip_OpenSetsOfAnglesWizard", resourceCulture);

    public static string Tooltip_OpenSetupWizard => ResourceManager.GetString("Tooltip_OpenSetupWizard", resourceCulture);

    public static string Tooltip_OpenTransformationWizard => ResourceManager.GetString("Tooltip_OpenTransformationWizard", resourceCulture);

    public static string Tooltip_OpenTraverseWizard => ResourceManager.GetString("Tooltip_OpenTraverseWizard", resourceCulture);

    /// <summary>
    /// The two Pick...FromTheGraphicalView keys differ only in Height versus Positions and are
    /// separate entries.
    /// </summary>
    public static string ToolTip_PickHeightFromTheGraphicalView => ResourceManager.GetString("ToolTip_PickHeightFromTheGraphicalView", resourceCulture);

    public static string ToolTip_PickPositionsFromTheGraphicalView => ResourceManager.GetString("ToolTip_PickPositionsFromTheGraphicalView", resourceCulture);

    public static string Tooltip_RemovePoint => ResourceManager.GetString("Tooltip_RemovePoint", resourceCulture);

    public static string Tooltip_Select_CscsModel => ResourceManager.GetString("Tooltip_Select_CscsModel", resourceCulture);

    public static string Tooltip_Select_EndPoint => ResourceManager.GetString("Tooltip_Select_EndPoint", resourceCulture);

    public static string Tooltip_Select_GeoidModel => ResourceManager.GetString("Tooltip_Select_GeoidModel", resourceCulture);

    public static string Tooltip_Select_StartPoint => ResourceManager.GetString("Tooltip_Select_StartPoint", resourceCulture);

    /// <summary>
    /// This key uses the ToolTip_ casing while the neighbouring select keys use Tooltip_. Each
    /// literal follows its own entry.
    /// </summary>
    public static string ToolTip_SelectHeightFromPoint => ResourceManager.GetString("ToolTip_SelectHeightFromPoint", resourceCulture);

    public static string Tooltip_Show_AdditionalCorrections => ResourceManager.GetString("Tooltip_Show_AdditionalCorrections", resourceCulture);

    public static string Tooltip_Show_CameraCalibrationValues => ResourceManager.GetString("Tooltip_Show_CameraCalibrationValues", resourceCulture);

    public static string Tooltip_Show_ControlPointPairs => ResourceManager.GetString("Tooltip_Show_ControlPointPairs", resourceCulture);

    public static string Tooltip_Show_CscsModel => ResourceManager.GetString("Tooltip_Show_CscsModel", resourceCulture);

    public static string Tooltip_Show_Ellipsoid => ResourceManager.GetString("Tooltip_Show_Ellipsoid", resourceCulture);

    /// <summary>
    /// The EXIF key is written in capitals inside the literal, and lookup depends on that exact
    /// casing.
    /// </summary>
    public static string Tooltip_Show_EXIFInformation => ResourceManager.GetString("Tooltip_Show_EXIFInformation", resourceCulture);

    public static string Tooltip_Show_GeoidModel => ResourceManager.GetString("Tooltip_Show_GeoidModel", resourceCulture);

    public static string Tooltip_Show_GNSS_DOP => ResourceManager.GetString("Tooltip_Show_GNSS_DOP", resourceCulture);

    public static string Tooltip_Show_GNSS_RtkInfo => ResourceManager.GetString("Tooltip_Show_GNSS_RtkInfo", resourceCulture);

    public static string ToolTip_Show_Histogram => ResourceManager.GetString("ToolTip_Show_Histogram", resourceCulture);

    public static string Tooltip_Show_ImageObservations => ResourceManager.GetString("Tooltip_Show_ImageObservations", resourceCulture);

    public static string Tooltip_Show_IonoModelCoefficients => ResourceManager.GetString("Tooltip_Show_IonoModelCoefficients", resourceCulture);

    /// <summary>
    /// A new member follows the same pattern: a static expression-bodied getter whose key literal
    /// matches an existing resource entry exactly, passed together with resourceCulture.
    /// </summary>
    public static string Tooltip_Show_ObservationStatistic => ResourceManager.GetString("Tooltip_Show_ObservationStatistic", resourceCulture);
}
