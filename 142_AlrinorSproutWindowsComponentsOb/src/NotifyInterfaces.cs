/*
 * Declares shared contracts and string constants for the object inspector: interfaces for items
 * with a detail row and preview flags, for navigation-path selection and for tree-merge callbacks,
 * two enums, and one static class of keys or tab ids per inspector area. Nothing here holds state
 * or runs logic. Each constant is a compile-time string, so its exact text is inlined wherever it
 * is referenced. The classes are split into one namespace per area, so callers need that area's
 * namespace to reach its keys.
 */
using System.Windows;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Public contract that only declares accessors, so each implementer decides how RowHeight,
    /// ShowDetail and ShowPreview interact and whether setting them raises change notifications.
    /// </summary>
    public interface IContainsDetail
    {
        /// <summary>
        /// GridLength is the WPF row-size type, so a value may be a fixed pixel size, a star
        /// proportion or Auto; the contract does not say which kinds an implementer must accept.
        /// </summary>
        GridLength RowHeight { get; set; }

        /// <summary>
        /// The contract defines no link between this flag and ShowPreview, so nothing here makes
        /// ShowPreview false when ShowDetail is false.
        /// </summary>
        bool ShowDetail { get; set; }

        bool ShowPreview { get; set; }

        /// <summary>
        /// Get-only, unlike the flags above, so consumers can read it through this interface but
        /// never change it; its value comes from the implementer alone.
        /// </summary>
        bool TogglePreviewWithoutMultipleDataTemplates { get; }

        /// <summary>
        /// Get-only reference to the ViewModels namespace's ViewSettingsCache; the interface does
        /// not say whether it may be null, so this contract alone does not promise a value.
        /// </summary>
        ViewSettingsCache ViewSettingsCache { get; }
    }

    /// <summary>
    /// Internal, so only this assembly can implement or use it; what SelectedIndex means while
    /// IsSelectable is false is left to each implementer.
    /// </summary>
    internal interface INavigationPathSelection
    {
        bool IsSelectable { get; set; }

        /// <summary>
        /// Plain int with no range stated, so the contract itself rejects no negative or
        /// out-of-range index; any bounds check belongs to the implementer.
        /// </summary>
        int SelectedIndex { get; set; }
    }

    /// <summary>
    /// Internal single-method callback contract; the method returns nothing, so the caller gets no
    /// signal about whether the notification was handled.
    /// </summary>
    internal interface INotifyTreeMerged
    {
        /// <summary>
        /// The parameter type comes from Alrinor.Sprout.Windows.ViewModels through the using above;
        /// the contract does not state whether null may be passed.
        /// </summary>
        void OnTreeMerged(NodeViewModel nodeViewModel);
    }

    #region Data templates

    /// <summary>
    /// Holds const strings only; a const is substituted into each referencing site at compile time,
    /// so changing a value here changes every site in this assembly on the next build.
    /// </summary>
    internal static class SharedDataTemplateKeys
    {
        #region Category

        /// <summary>
        /// The value text differs from the constant name, so searching for the name does not find
        /// places that use the string itself.
        /// </summary>
        public const string CategoryWithVisibilityIndicatorDataTemplate = "Category_With_VI_DataTemplate";

        public const string CategoryDataTemplate = "Category_DataTemplate";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    #region Coding

    /// <summary>
    /// Regions here only fold code in the editor; they have no effect on the compiled class, so
    /// moving a key between regions changes nothing at run time.
    /// </summary>
    internal static class CodingTemplateKeys
    {
        #region Code Groups

        public const string CodingTabCodeGroupsDataTemplate = "CodingTab_CodeGroupsData_Template";

        #endregion

        #region Attributes

        /// <summary>
        /// Value equals the constant name with no underscores, while the Code Groups key above uses
        /// underscores in its value, so each value must be copied exactly as written rather than
        /// rebuilt from a pattern.
        /// </summary>
        public const string CodingTabeCodeAttributesDataTemplate = "CodingTabeCodeAttributesDataTemplate";

        #endregion

        #region Codes

        public const string CodingTabeCodesDataTemplate = "CodingTabeCodesDataTemplate";

        #endregion

        #region Free Codes

        public const string CodingTabFreeCodesDataSourceDataTemplate = "CodingTabFreeCodesDataSourceDataTemplate";

        public const string CodingTabFreeCodesInfoDataTemplate = "CodingTabFreeCodesInfoDataTemplate";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ComparisonMaps
{
    #region ComparisonMaps

    /// <summary>
    /// Every value here equals its constant name, so a search for either finds the same text.
    /// </summary>
    internal static class ComparisonMapTemplateKeys
    {
        public const string ComparisonMapTabCategoryTemplate = "ComparisonMapTabCategoryTemplate";

        public const string ComparisonMapTabComparisonMapDataTemplate = "ComparisonMapTabComparisonMapDataTemplate";

        public const string ComparisonMapTabReferencesCategoryTemplate = "ComparisonMapTabReferencesCategoryTemplate";

        public const string ComparisonMapTabReferenceTemplate = "ComparisonMapTabReferenceTemplate";
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CoordinateSystems
{
    #region CoordinateSystems

    /// <summary>
    /// Explicit values fix the numbers: NotInUse is 0, so default(CoordinateSystemUsage) and any
    /// unassigned field of this type read as NotInUse, and casting an int other than 0, 1 or 2
    /// yields a value matching no named member.
    /// </summary>
    internal enum CoordinateSystemUsage
    {
        NotInUse = 0,
        InUse = 1,
        /// <summary>
        /// Values rise from NotInUse to Master, so a numeric comparison such as usage &gt;= InUse
        /// is true for InUse and Master; renumbering would change both such comparisons and the
        /// integer each member casts to.
        /// </summary>
        Master = 2
    }

    /// <summary>
    /// Every value in this class starts with CoordinateSystems_ and ends with _Template, with the
    /// subject in between, such as Ellipsoid or Projection_Mercator.
    /// </summary>
    internal static class CoordinateSystemsTemplateKeys
    {
        #region Coordinate system

        public const string CoordinateSystemDataTemplate = "CoordinateSystems_CoordinateSystem_Template";
        public const string CscsModelDataTemplate = "CoordinateSystems_CscsModel_Template";

        #endregion

        #region Geoid model

        public const string GeoidModelDataTemplate = "CoordinateSystems_GeoidModel_Template";

        #endregion

        #region Ellipsoid

        public const string EllipsoidDataTemplate = "CoordinateSystems_Ellipsoid_Template";

        #endregion

        #region Projections

        public const string ProjectionCassiniSoldnerDataTemplate = "CoordinateSystems_Projection_CassiniSoldner_Template";
        public const string ProjectionDoubleStereographicDataTemplate = "CoordinateSystems_Projection_DoubleStereographic_Template";
        public const string ProjectionLambert2DataTemplate = "CoordinateSystems_Projection_Lambert2_Template";
        public const string ProjectionLambertDataTemplate = "CoordinateSystems_Projection_Lambert_Template";
        public const string ProjectionMercatorDataTemplate = "CoordinateSystems_Projection_Mercator_Template";
        public const string ProjectionObliqueMercatorDataTemplate = "CoordinateSystems_Projection_ObliqueMercator_Template";
        public const string ProjectionPolarStereographicDataTemplate = "CoordinateSystems_Projection_PolarStereographic_Template";
        public const string ProjectionRectifiedSkewedOrthometricDataTemplate = "CoordinateSystems_Projection_RectifiedSkewedOrthometric_Template";
        public const string ProjectionTransverseMercatorDataTemplate = "CoordinateSystems_Projection_TransverseMercator_Template";
        /// <summary>
        /// The constant name spells Projectionutm while its value spells Utm, so searches by name
        /// and by value text differ in letter case.
        /// </summary>
        public const string ProjectionutmDataTemplate = "CoordinateSystems_Projection_Utm_Template";

        #endregion

        #region Transformations

        public const string TransformationAffine2DDataTemplate = "CoordinateSystems_Transformation_Affine2D_Template";
        public const string TransformationAffineCollocation3DDataTemplate = "CoordinateSystems_Transformation_AffineCollocation3D_Template";
        public const string TransformationApprox1DDataTemplate = "CoordinateSystems_Transformation_Approx1D_Template";
        public const string TransformationHelmert2DDataTemplate = "CoordinateSystems_Transformation_Helmert2D_Template";
        public const string TransformationHelmert3DDataTemplate = "CoordinateSystems_Transformation_Helmert3D_Template";
        public const string TransformationHybrid3DDataTemplate = "CoordinateSystems_Transformation_Hybrid3D_Template";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CutFillMaps
{
    #region CutFillMaps

    /// <summary>
    /// Same shape as ComparisonMapTemplateKeys: one category key plus one per-item data key, each
    /// value equal to its constant name.
    /// </summary>
    internal static class CutFillMapTemplateKeys
    {
        public const string CutFillMapTabCategoryTemplate = "CutFillMapTabCategoryTemplate";

        public const string CutFillMapTabCutFillMapDataTemplate = "CutFillMapTabCutFillMapDataTemplate";
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    #region Features

    /// <summary>
    /// Names here often differ from their values, for example
    /// EntityGridPointsLinesAreasPointsAbstractPointsDataTemplate holds
    /// EntityGrid_TechnicalPoint_DataTemplate, so finding where a key's text is used means
    /// searching for the value.
    /// </summary>
    internal static class FeaturesTemplateKeys
    {
        #region EntityGrid

        public const string EntityGridPointsLinesAreasAreasAreaFeatureDataTemplate = "EntityGrid_FeatureEntity_Area_DataTemplate";
        public const string EntityGridPointsLinesAreasLinesLineFeatureDataTemplate = "EntityGrid_FeatureEntity_Line_DataTemplate";
        public const string EntityGridPointsLinesAreasPointsAbstractPointsDataTemplate = "EntityGrid_TechnicalPoint_DataTemplate";
        public const string EntityGridStakedPointDataTemplate = "EntityGrid_StakedTechnicalPoint_DataTemplate";
        public const string EntityGridTimeSeriesPointResultDataTemplate = "EntityGrid_TimeSeriesPointResult_DataTemplate";
        public const string EntityGridTimeSeriesPointDataTemplate = "EntityGrid_TimeSeriesPoint_DataTemplate";
        /// <summary>
        /// The name lacks the EntityGrid prefix its neighbours carry, yet its value still begins
        /// with EntityGrid_ like the others.
        /// </summary>
        public const string PointsForFeatureGridDataTemplate = "EntityGrid_TechnicalPointWithIndex_DataTemplate";
        public const string EntityGridComparisonMapTargetPointDataTemplate = "EntityGrid_ComparisonMapTargetPoint_DataTemplate";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    #region GNSS

    /// <summary>
    /// Public, unlike the template-key classes, so other assemblies can use these ids; being const,
    /// their text is compiled into those assemblies and a changed value reaches them only once they
    /// are rebuilt.
    /// </summary>
    public static class GNSSTabKeys
    {
        #region Baselines

        /// <summary>
        /// Stored as a string in braced GUID format rather than as a Guid, so comparing it with
        /// another string depends on the exact text, braces and letter case included, whereas
        /// Guid.Parse would ignore case.
        /// </summary>
        public const string BaselinesTabId = "{087B2473-42D9-463D-835F-CB92A8055F8C}";

        #endregion

        #region Intervals

        public const string IntervalsTabId = "{27B2565D-FCBF-437E-AC4A-D324A928F8BF}";

        #endregion

        #region PPPTechnicalPoints

        public const string PppTechnicalPointsTabId = "{C2974830-F71E-4692-A006-518D0949A1AA}";

        #endregion

        #region ProcessingResults

        public const string ProcessingResultsTabId = "{6C0BF98E-7268-4B17-B19C-1684299672D8}";

        #endregion
    }

    /// <summary>
    /// Internal template keys for the GNSS area; no code here ties them to the public tab ids
    /// above.
    /// </summary>
    internal static class GNSSTemplateKeys
    {
        #region EntityGrid

        public const string EntityGridGNSSBaselineDataTemplate = "EntityGrid_GNSSBaseline_DataTemplate";
        public const string EntityGridGNSSBaselineWithFromDataTemplate = "EntityGrid_GNSSBaselineWithFrom_DataTemplate";
        public const string EntityGridGNSSChainsDataTemplate = "EntityGrid_GNSSChain_DataTemplate";
        public const string EntityGridGNSSKernelResultStaticAsKinematicDataTemplate = "EntityGrid_GNSSKernelResult_StaticAsKinematic_DataTemplate";
        public const string EntityGridGNSSMeasurementDataTemplate = "EntityGrid_GNSSMeasurement_DataTemplate";
        public const string EntityGridGNSSInstrumentSetupEntityDataTemplate = "EntityGrid_GNSSInstrumentSetupEntity_DataTemplate";
        public const string EntityGridGNSSPositionDataTemplate = "EntityGrid_GNSSPosition_DataTemplate";
        /// <summary>
        /// Differs from the GNSSPosition key above only by Advanced, and its value has no
        /// underscore before DataTemplate, so the two values must be copied exactly.
        /// </summary>
        public const string EntityGridGNSSPositionAdvancedDataTemplate = "EntityGrid_GNSSPosition_AdvancedDataTemplate";
        public const string EntityGridPPPTechnicalPointsDataTemplate = "EntityGrid_PPPTechnicalPoints_DataTemplate";
        public const string EntityGridGNSSProcessingResultDataTemplate = "EntityGrid_GNSSProcessingResult_DataTemplate";
        public const string EntityGridGNSSTrackDataTemplate = "EntityGrid_GNSSTrack_DataTemplate";
        public const string EntityGridProcessingGNSSDataTemplate = "EntityGrid_GNSSDataViewModel_DataTemplate";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    #region Imaging

    /// <summary>
    /// Values mostly follow ImagingTab_&lt;Name&gt;_Template, but
    /// ImagingTabImagesSortByDataTemplate has no underscores and equals its name, so not every
    /// value can be rebuilt from that pattern.
    /// </summary>
    internal static class ImagesTemplateKeys
    {
        #region GeoImages

        public const string ImagingTabGeoImagesDetailsDataTemplate = "ImagingTab_GeoImagesDetailsData_Template";

        #endregion

        #region GroundControlPoints

        public const string ImagingTabGroundControlPointsDataTemplate = "ImagingTab_GroundControlPoints_Template";

        #endregion

        #region GroundControlPointMarkings

        /// <summary>
        /// The name says GroundControlPointMarkings while the value says GroundControlMarkings, so
        /// search by the value text to find its uses.
        /// </summary>
        public const string ImagingTabGroundControlPointMarkingsDataTemplate = "ImagingTab_GroundControlMarkings_Template";

        #endregion

        #region ImageGroups

        public const string ImagingTabImageGroupsTemplate = "ImagingTab_ImageGroups_Template";

        public const string ImagingTabImageGroupTemplate = "ImagingTab_ImageGroup_Template";

        public const string ImagingTabImageObservationTemplate = "ImagingTab_ImageObservation_Template";

        #endregion

        #region Images

        public const string ImagingTabImagesDataTemplate = "ImagingTab_ImagesData_Template";
        public const string ImagingTabImagesDetailsDataTemplate = "ImagingTab_ImagesDetailsData_Template";
        public const string ImagingTabImagesExtendedDetailsDataTemplate = "ImagingTab_ImagesExtendedDetailsData_Template";
        public const string ImagingTabImagesSortByDataTemplate = "ImagingTabImagesSortByDataTemplate";
        public const string ImagingTabImagesStationDataTemplate = "ImagingTab_ImagesStationData_Template";
        public const string ImagingTabImagesThumbnailsItemViewTemplate = "ImagingTab_ImagesThumbnails_ItemView_Template";
        public const string ImagingTabImageThumbnailsTemplate = "ImagingTab_ImageThumbnails_Template";

        #endregion

        #region StereoPair

        public const string ImagingTabStereoPairsTemplate = "ImagingTab_StereoPairs_Template";

        public const string ImagingTabStereoPairTemplate = "ImagingTab_StereoPair_Template";

        #endregion

        #region Category

        public const string ImagingTabCategoryTemplate = "ImagingTab_Category_Template";

        #endregion

        #region ExteriorOrientation

        public const string ImagingTabExteriorOrientationDataTemplate = "ImagingTab_ExteriorOrientation_Template";

        #endregion

        #region InteriorOrientation

        public const string ImagingTabInteriorOrientationDataTemplate = "ImagingTab_InteriorOrientation_Template";

        #endregion

        #region Results

        public const string MvsProcessingResultDataTemplate = "ImagingTab_MvsProcessingResult_Template";

        #endregion
    }

    /// <summary>
    /// Public tab ids as brace-wrapped GUID strings; ImageGroups uses lower-case hex while the
    /// others use upper case, so an ordinal string match has to use each value exactly as written.
    /// </summary>
    public static class ImagingTabKeys
    {
        #region All Images

        public const string AllImages = "{F6B53AC7-DDC9-4167-A7E2-EE49FAE65121}";

        #endregion

        #region Image Groups

        public const string ImageGroups = "{2981bafb-4dbd-44f1-9a7c-5c57a51964e9}";

        #endregion

        #region Geometry Images

        public const string GeometryImages = "{994C7ED4-BE18-4D76-88C1-B7055262468E}";

        #endregion

        #region Image Scans Images

        public const string ImageScans = "{458D7918-BB52-46B3-A0A4-E9292E4B5D5B}";

        #endregion

        #region Not Assigned Images

        /// <summary>
        /// The constant is named NotAsignedImages; references must use that spelling to compile.
        /// </summary>
        public const string NotAsignedImages = "{27F50EEE-E898-49CE-8486-5CC390DE635B}";

        #endregion

        #region Linked Unlinked Images

        public const string LinkedUnlinkedImages = "{ADF9E806-4DFC-4190-A1AC-B30A2D84CA4F}";

        #endregion

        #region Panorama Images

        public const string PanoramaImages = "{7ECB0FAB-35D4-4E34-B6EA-9A626D983767}";

        #endregion

        #region GeoReferenced Images

        public const string GeoreferencedImages = "{D0BBA436-F481-4741-834B-F1EEC35A29FD}";

        #endregion

        #region Images sorted by stations

        public const string ImagesSortByStations = "{70ABE127-A9B0-4BB4-A2F1-F42DFC81A72E}";

        #endregion

        #region Image Results

        public const string ImageResults = "{E21AE770-A716-43B6-AEA2-1C8CD51A78B9}";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    #region Infrastructure

    /// <summary>
    /// Every value equals its constant name; the Infrastructure region nested inside another
    /// Infrastructure region is editor grouping only and adds no nesting to the class.
    /// </summary>
    internal static class InfrastructureTemplateKeys
    {
        #region Application

        public const string ApplicationCategoryDataTemplate = "ApplicationCategoryDataTemplate";
        public const string CheckCategoryDataTemplate = "CheckCategoryDataTemplate";
        public const string RoadCrossSectionDataTemplate = "RoadCrossSectionDataTemplate";
        public const string RoadStakeoutDataTemplate = "RoadStakeoutDataTemplate";
        public const string StakeDataTemplate = "StakeDataTemplate";

        #endregion

        #region Infrastructure

        #region AlignmentDataTemplate

        public const string AlignmentDataTemplate = "AlignmentDataTemplate";
        public const string VerticalAlignmentSegmentDataTemplate = "VerticalAlignmentSegmentDataTemplate";
        public const string HorizontalAlignmentSegmentDataTemplate = "HorizontalAlignmentSegmentDataTemplate";

        #endregion

        #region Alignment component

        public const string AlignmentComponentDataTemplate = "AlignmentComponentDataTemplate";

        #endregion

        #region Crosssection template

        public const string CrossSectionTemplateDataTemplate = "CrossSectionTemplateDataTemplate";

        #endregion

        #region Dtm

        public const string DtmSurveyDataTemplate = "DtmSurveyDataTemplate";

        #endregion

        #region Geometry

        public const string RoadElementBoundaryDataTemplate = "RoadElementBoundaryDataTemplate";
        public const string StationEquationsDataTemplate = "StationEquationsDataTemplate";

        #endregion

        #region Road

        public const string RoadDataTemplate = "RoadDataTemplate";
        public const string RoadSurveyDataTemplate = "RoadSurveyDataTemplate";
        public const string RoadItemsDataTemplate = "RoadItemsDataTemplate";

        #endregion

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    #region Infrastructure

    /// <summary>
    /// No explicit values, so members number from 0 in declaration order: Line is 0, SurfaceGrade
    /// 1, up to Dtm at 7; default(CheckStakeOutMethod) is Line, and inserting or reordering members
    /// shifts every later number.
    /// </summary>
    internal enum CheckStakeOutMethod
    {
        Line,
        SurfaceGrade,
        ManualSlope,
        LocalManualSlope,
        Slope,
        Crown,
        Layer,
        Dtm
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    #region Level

    /// <summary>
    /// Every value starts with EntityGrid_; the two Processing names hold values naming a
    /// DataViewModel instead, as the GNSS processing key does.
    /// </summary>
    internal static class LevelTemplateKeys
    {
        public const string EntityGridLevelBookingSheetDataTemplate = "EntityGrid_LevelBookingSheet_DataTemplate";
        public const string EntityGridProcessingLevelDataTemplate = "EntityGrid_LevelDataViewModel_DataTemplate";
        public const string EntityGridProcessingLevelMeasureApplicationsDataTemplate = "EntityGrid_LevelMeasureApplicationsDataViewModel_DataTemplate";
        public const string EntityGridLevelMeasureOnlyDataTemplate = "EntityGrid_LevelMeasureOnly_DataTemplate";
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
    #region Scanning

    internal static class ScanningTemplateKeys
    {
        public const string ScanningTabScanGroupsTemplate = "ScanningTab_ScanGroups_Template";
        public const string ScanningTabScansTemplate = "SurfacesTab_Scans_Template";
        public const string ScanningTabMvsProcessingScansTemplate = "ScanningTab_MvsProcessing_Scans_Template";
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    #region Surfaces

    /// <summary>
    /// All values share the SurfacesTab_&lt;Name&gt;_Template pattern; the regions are in
    /// alphabetical order, which carries no meaning at run time.
    /// </summary>
    internal static class SurfacesTemplateKeys
    {
        #region Boundaries

        public const string SurfacesTabBoundariesTemplate = "SurfacesTab_Boundaries_Template";

        #endregion

        #region Breaklines

        public const string SurfacesTabBreaklinesTemplate = "SurfacesTab_Breaklines_Template";

        #endregion

        #region Category

        public const string SurfacesTabCategoryTemplate = "SurfacesTab_Category_Template";

        #endregion

        #region Contours

        public const string SurfacesTabContoursTemplate = "SurfacesTab_Contours_Template";

        #endregion

        #region ExclusionAreas

        public const string SurfacesTabExclusionAreasTemplate = "SurfacesTab_ExclusionAreas_Template";

        #endregion

        #region SurfaceData

        public const string SurfacesTabSurfaceDataTemplate = "SurfacesTab_SurfaceData_Template";

        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    #region TPS

    /// <summary>
    /// All values but one use EntityGrid_&lt;Name&gt;_DataTemplate;
    /// EntityGridTPSInstrumentMeasurementWithSourceDataTemplate has no underscores and equals its
    /// own name.
    /// </summary>
    internal static class TPSTemplateKeys
    {
        #region EntityGrid

        public const string EntityGridForesightApplicationDataTemplate = "EntityGrid_ForesightApplication_DataTemplate";
        public const string EntityGridForesightSetDataTemplate = "EntityGrid_ForesightSet_DataTemplate";
        /// <summary>
        /// The name says ProcessingTPS while the value names TPSDataViewModel, the same naming the
        /// processing keys in the GNSS and Level classes use.
        /// </summary>
        public const string EntityGridProcessingTPSDataTemplate = "EntityGrid_TPSDataViewModel_DataTemplate";
        public const string EntityGridTPSInstrumentMeasurementDataTemplate = "EntityGrid_TPSInstrumentMeasurement_DataTemplate";
        public const string EntityGridTPSInstrumentMeasurementWithSourceDataTemplate = "EntityGridTPSInstrumentMeasurementWithSourceDataTemplate";
        public const string EntityGridTPSInstrumentSetupDataTemplate = "EntityGrid_TPSInstrumentSetup_DataTemplate";
        public const string EntityGridTPSMeasureForesightTargetDataTemplate = "EntityGrid_TPSMeasureForesightTarget_DataTemplate";
        public const string EntityGridTPSReducedMeasurementDataTemplate = "EntityGrid_TPSReducedMeasurement_DataTemplate";
        public const string EntityGridTPSSetsOfAnglesApplicationDataTemplate = "EntityGrid_TPSSetsOfAnglesApplication_DataTemplate";
        public const string EntityGridTPSSetsOfAnglesObservationDataTemplate = "EntityGrid_TPSSetsOfAnglesObservation_DataTemplate";
        public const string EntityGridTPSTraverseApplicationDataTemplate = "EntityGrid_TPSTraverseApplication_DataTemplate";
        public const string EntityGridTPSTraverseSetupDataTemplate = "EntityGrid_TPSTraverseSetup_DataTemplate";

        #endregion
    }

    #endregion
}
