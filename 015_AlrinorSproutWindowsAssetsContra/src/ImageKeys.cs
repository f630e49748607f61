/*
 * Holds the string keys for the client's images as public compile-time constants in one static
 * class, so other code can name an image through a checked identifier instead of a literal. The
 * class has no state and no methods, so no call order or initialization applies. Every member is a
 * const string that the C# compiler copies into each assembly that reads it, so a changed value
 * reaches a consuming assembly only after that assembly is rebuilt. Most values repeat their
 * identifier letter for letter, but some differ in case, underscores or wording, and whatever
 * resolves an image sees only the value. Because they are constants, the keys can serve as switch
 * case labels and attribute arguments, and reflection sees them as literal static fields.
 */
namespace Alrinor.Sprout.Windows.Assets.Contracts
{
    /// <summary>
    /// Names of all available images in SPROUT:Windows.
    /// If IDE tells me that a constant is unused, I don't remove it, because some other piece of code may be using images by reflection.
    /// </summary>
    public static class ImageKeys
    {
        /// <summary>
        /// The constant's value is what identifies the image. C# string equality without an
        /// explicit comparer is ordinal and case-sensitive, so "AddLayerIcon16" and
        /// "addLayerIcon16" are two different strings. Where the value repeats the identifier
        /// letter for letter, as here, the identifier text also works as a search term for the
        /// asset, but later entries show where that stops holding.
        /// </summary>
        public const string AddAntenaBrightIcon16 = "AddAntenaBrightIcon16";
        public const string AddLayerIcon16 = "AddLayerIcon16";
        /// <summary>
        /// The 16 and 32 entries are two unrelated constants, and nothing here derives one from the
        /// other. Concatenating "AddLayerIcon" + "32" gives this value only because value and
        /// identifier match here. The same trick with "FolderIcon" + "16" gives a string that no
        /// constant in this class holds.
        /// </summary>
        public const string AddLayerIcon32 = "AddLayerIcon32";
        public const string AddSelectionIcon16 = "AddSelectionIcon16";
        /// <summary>
        /// Not every key has an "Icon" segment: this one goes straight from the name to the number.
        /// A rule that builds keys as name + "Icon" + size would turn "AddToFavorites" into
        /// "AddToFavoritesIcon16", and no constant holds that string.
        /// </summary>
        public const string AddToFavorites16 = "AddToFavorites16";
        public const string AddToFavorites32 = "AddToFavorites32";
        /// <summary>
        /// The uppercase "GNSS" segment is shared by identifier and value. Elsewhere the same
        /// letters also appear as "Gnss", and both spellings are separate live keys, so a
        /// case-sensitive search for one spelling misses every key written with the other.
        /// </summary>
        public const string AddToGNSSAntennaCalibrationIcon16 = "AddToGNSSAntennaCalibrationIcon16";
        public const string AddToGNSSAntennaCalibrationIcon32 = "AddToGNSSAntennaCalibrationIcon32";
        public const string AddToMaterialLayer16 = "AddToMaterialLayer16";
        public const string AddToMaterialLayer32 = "AddToMaterialLayer32";
        public const string AdjustReportIcon16 = "AdjustReportIcon16";
        public const string AdjustReportIcon32 = "AdjustReportIcon32";
        /// <summary>
        /// Only a 16 variant exists under this name. Changing the suffix of this value to 32 gives
        /// a string that no constant holds, so this class offers no key for a 32 form of this
        /// image.
        /// </summary>
        public const string AibotIcon16 = "AibotIcon16";
        /// <summary>
        /// This pair, and the pair after it, sits outside the alphabetical run of the identifiers
        /// around it, so an ordinal sort of the field names would move them. The compiler imposes
        /// no order on const fields, and nothing in this class depends on their order.
        /// </summary>
        public const string ElmenexAiProFlightIcon16 = "ElmenexAiProFlightIcon16";
        public const string ElmenexAiProFlightIcon32 = "ElmenexAiProFlightIcon32";
        /// <summary>
        /// The "3D" is part of the key text. A parser that reads only the last run of digits gets
        /// 16 from this value, while one that collects every digit in the string gets "316".
        /// Splitting keys therefore has to work from the end of the string.
        /// </summary>
        public const string Alignment3DIcon16 = "Alignment3DIcon16";
        public const string AlignmentCenterlineIcon16 = "AlignmentCenterlineIcon16";
        public const string AlignmentGroupIcon16 = "AlignmentGroupIcon16";
        /// <summary>
        /// The plain alignment key has a 16/32 pair, but the 3D, centerline and group keys above
        /// have only a 16 form. Swapping the size on any of those three gives a string with no
        /// matching constant.
        /// </summary>
        public const string AlignmentIcon16 = "AlignmentIcon16";
        public const string AlignmentIcon32 = "AlignmentIcon32";
        /// <summary>
        /// This key has no trailing size, like LogoAsset, None and the base-map keys. Code that
        /// splits a key into name and size must accept an empty size: the trailing digits of
        /// "ApplicationIcon" are an empty string, while those of "DeleteIcon9" are "9".
        /// </summary>
        public const string ApplicationIcon = "ApplicationIcon";
        public const string ArcGisOnlineIcon16 = "ArcGisOnlineIcon16";
        public const string ArcGisOnlineIcon32 = "ArcGisOnlineIcon32";
        /// <summary>
        /// Identifier and value differ in the case of the "Bim" segment, so a case-sensitive search
        /// of the image resources for the identifier text finds nothing. The same holds for each
        /// line in this run that carries the same note. Renaming the identifier affects only
        /// compiled callers; editing the value changes which image is requested.
        /// </summary>
        public const string AutodeskBim360FileIcon16 = "AutodeskBIM360FileIcon16"; // because of case
        public const string AutodeskBim360FolderIcon16 = "AutodeskBIM360FolderIcon16"; // because of case
        public const string AutodeskBim360HubIcon16 = "AutodeskBIM360HubIcon16"; // because of case
        public const string AutodeskBim360Icon16 = "AutodeskBIM360Icon16"; // because of case
        public const string AutodeskBim360Icon32 = "AutodeskBIM360Icon32"; // because of case
        public const string AutodeskBim360NotAuthorizedIcon16 = "AutodeskBIM360NotAuthorizedIcon16"; // because of case
        public const string AutodeskBim360ProjectIcon16 = "AutodeskBIM360ProjectIcon16"; // because of case
        public const string AutodeskBim360VersionIcon16 = "AutodeskBIM360VersionIcon16"; // because of case
        public const string AutodeskIcon32 = "AutodeskIcon32";
        /// <summary>
        /// Every key from here to BackstageUnpinIcon16 has the Backstage prefix, and in this run
        /// every value equals its identifier, so a rename can search on either text. Sizes are
        /// mixed: most are 32, eight are 16, one is 64 and BackstageInfoLogo has none.
        /// </summary>
        public const string BackstageAdjustmentProcessingParametersIcon32 = "BackstageAdjustmentProcessingParametersIcon32";
        /// <summary>
        /// This is the name counterpart of BackstageNotAvailableLicenceIcon16. The two values
        /// differ only by the "Not" segment, so a lookup that picks one of them from a flag has to
        /// name both constants explicitly.
        /// </summary>
        public const string BackstageAvailableLicenceIcon16 = "BackstageAvailableLicenceIcon16";
        public const string BackstageAveragingAndReductionIcon32 = "BackstageAveragingAndReductionIcon32";
        public const string BackstageCADConversionSettingsIcon32 = "BackstageCADConversionSettingsIcon32";
        public const string BackstageCodeManagerIcon32 = "BackstageCodeManagerIcon32";
        public const string BackstageCoordinatesAndDistanceIcon32 = "BackstageCoordinatesAndDistanceIcon32";
        public const string BackstageCoordinateSystemManagerIcon32 = "BackstageCoordinateSystemManagerIcon32";
        public const string BackstageDirectoryPreferencesIcon32 = "BackstageDirectoryPreferencesIcon32";
        public const string BackstageDisplayPreferencesIcon32 = "BackstageDisplayPreferencesIcon32";
        public const string BackstageDownloadIcon32 = "BackstageDownloadIcon32";
        /// <summary>
        /// The 32 and 64 download keys are separate strings. Replacing "64" with "32" in this value
        /// happens to give the 32 key, but no fallback from one size to the other exists in this
        /// class.
        /// </summary>
        public const string BackstageDownloadIcon64 = "BackstageDownloadIcon64";
        public const string BackstageGNSSManagerIcon32 = "BackstageGNSSManagerIcon32";
        public const string BackstageHexagonContentProgramIcon32 = "BackstageHexagonContentProgramIcon32";
        /// <summary>
        /// This key uses "Logo" instead of "Icon" and has no size. A filter that keeps only values
        /// containing "Icon" drops it, along with LogoAsset and the base-map keys.
        /// </summary>
        public const string BackstageInfoLogo = "BackstageInfoLogo";
        public const string BackstageInfrastructureParametersIcon32 = "BackstageInfrastructureParametersIcon32";
        public const string BackstageMapServicesIcon32 = "BackstageMapServicesIcon32";
        public const string BackstageMvsHostSettingsIcon32 = "BackstageMvsHostSettingsIcon32";
        public const string BackstageMvsProcessingParametersIcon32 = "BackstageMvsProcessingParametersIcon32";
        public const string BackstageNewProjectIcon32 = "BackstageNewProjectIcon32";
        public const string BackstageNotAvailableLicenceIcon16 = "BackstageNotAvailableLicenceIcon16";
        public const string BackstageOpenStreetMapIcon32 = "BackstageOpenStreetMapIcon32";
        public const string BackstageParameterPreferencesIcon32 = "BackstageParameterPreferencesIcon32";
        /// <summary>
        /// This key pairs by name with BackstageUnpinIcon16 further down the block. Both are 16
        /// keys, and a toggle between them has to reference each constant, because "Unpin" is not a
        /// case change of "Pin".
        /// </summary>
        public const string BackstagePinIcon16 = "BackstagePinIcon16";
        public const string BackstageProcessingParametersIcon32 = "BackstageProcessingParametersIcon32";
        public const string BackstageProjectInformationIcon32 = "BackstageProjectInformationIcon32";
        public const string BackstageProjectManagerLoadIcon16 = "BackstageProjectManagerLoadIcon16";
        public const string BackstageProjectManagerProjectIcon16 = "BackstageProjectManagerProjectIcon16";
        public const string BackstageProxyPreferencesIcon32 = "BackstageProxyPreferencesIcon32";
        public const string BackstageReflectorsIcon32 = "BackstageReflectorsIcon32";
        public const string BackstageShortcutsAboutIcon32 = "BackstageShortcutsAboutIcon32";
        public const string BackstageShortcutsCodeTableIcon32 = "BackstageShortcutsCodeTableIcon32";
        public const string BackstageShortcutsCoordinateSystemIcon32 = "BackstageShortcutsCoordinateSystemIcon32";
        public const string BackstageShortcutsHelpAndSupportIcon32 = "BackstageShortcutsHelpAndSupportIcon32";
        public const string BackstageShortcutsNewProjectIcon32 = "BackstageShortcutsNewProjectIcon32";
        /// <summary>
        /// The ascending and descending sort keys differ only in "Asc" versus "Desc". Ordinal order
        /// places Asc first, which matches the declaration order here.
        /// </summary>
        public const string BackstageSortAscIcon16 = "BackstageSortAscIcon16";
        public const string BackstageSortDescIcon16 = "BackstageSortDescIcon16";
        public const string BackstageStakeoutParametersIcon32 = "BackstageStakeoutParametersIcon32";
        public const string BackstageSurfacesParametersIcon32 = "BackstageSurfacesParametersIcon32";
        public const string BackstageUnpinIcon16 = "BackstageUnpinIcon16";
        /// <summary>
        /// The base-map keys have no size suffix, so their size cannot be changed by editing a
        /// trailing number. Each service type has its own key. The New-prefixed base-map keys
        /// further down are different strings: BaseMapWebMapService and NewBaseMapWebMapService
        /// never compare equal.
        /// </summary>
        public const string BaseMapCswService = "BaseMapCswService";
        public const string BaseMapDefault = "BaseMapDefault";
        public const string BaseMapEsriNgsTopoMap = "BaseMapEsriNGSTopoMap"; // because of case
        public const string BaseMapEsriWorldImagery = "BaseMapEsriWorldImagery";
        public const string BaseMapEsriWorldStreetMap = "BaseMapEsriWorldStreetMap";
        public const string BaseMapEsriWorldTopoMap = "BaseMapEsriWorldTopoMap";
        public const string BaseMapHexagonImageryProgram = "BaseMapHexagonImageryProgram";
        public const string BaseMapOpenStreetMapMapnik = "BaseMapOpenStreetMapMapnik";
        public const string BaseMapOpenStreetMapMapQuest = "BaseMapOpenStreetMapMapQuest";
        public const string BaseMapWebMapService = "BaseMapWebMapService";
        public const string BaseMapWebMapTileService = "BaseMapWebMapTileService";
        /// <summary>
        /// Here the letters after the B are lower case in both value and identifier. This matches
        /// the identifiers of the earlier hub keys but not their values, so a search for the
        /// capitalized form will not find this key.
        /// </summary>
        public const string BimManagerIcon16 = "BimManagerIcon16";        
        public const string BlockManagerCodeTableIcon16 = "BlockManagerCodeTableIcon16";
        public const string BlocksAndLayersIcon16 = "BlocksAndLayersIcon16";
        /// <summary>
        /// The digits inside this prefix stay part of the name, and only the final 16 or 32 is a
        /// size. For example, stripping trailing digits from the file key in this run removes "16"
        /// and leaves the inner digits in place.
        /// </summary>
        public const string Bricsys247FileIcon16 = "Bricsys247FileIcon16";
        public const string Bricsys247FolderIcon16 = "Bricsys247FolderIcon16";
        public const string Bricsys247Icon16 = "Bricsys247Icon16";
        public const string Bricsys247Icon32 = "Bricsys247Icon32";
        public const string Bricsys247ProjectIcon16 = "Bricsys247ProjectIcon16";
        public const string CancelIcon16 = "CancelIcon16";
        /// <summary>
        /// The Cd, Floppy, Hard, Media and Network drive keys are Icon16 keys. The
        /// DirectoryTreeDriveType keys are a second, unsuffixed set. The two sets do not line up
        /// one to one: one has Hard and Media where the other has Hdd and Other, so mapping between
        /// them must be done per drive kind.
        /// </summary>
        public const string CdDriveIcon16 = "CdDriveIcon16";
        public const string CheckedRoadReportIcon16 = "CheckedRoadReportIcon16";
        /// <summary>
        /// Only a 64 form exists for this key, and UpdateIcon16 is a separate string. Moving
        /// between the two means naming each constant, not editing a suffix.
        /// </summary>
        public const string CheckForUpdatesIcon64 = "CheckForUpdatesIcon64";
        /// <summary>
        /// These four list-control keys cover Add, Down, Remove and Up, and each value equals its
        /// identifier letter for letter. An image asset for them must carry exactly this spelling
        /// to be found.
        /// </summary>
        public const string ChoiseListControlAddIcon16 = "ChoiseListControlAddIcon16";
        public const string ChoiseListControlDownIcon16 = "ChoiseListControlDownIcon16";
        public const string ChoiseListControlRemoveIcon16 = "ChoiseListControlRemoveIcon16";
        public const string ChoiseListControlUpIcon16 = "ChoiseListControlUpIcon16";
        /// <summary>
        /// The two variants below put a letter after the size, so the number is not always the last
        /// part of a key. Reading trailing digits from "CircleIcon16C" gives nothing. A StartsWith
        /// check for "CircleIcon16" also accepts the C and L variants, so an exact comparison is
        /// needed to pick only this key.
        /// </summary>
        public const string CircleIcon16 = "CircleIcon16";
        public const string CircleIcon16C = "CircleIcon16C";
        public const string CircleIcon16L = "CircleIcon16L";
        /// <summary>
        /// This key has no "Icon" segment. It lines up by name with the StoreGNSSProcessingResult
        /// and ReportGNSSProcessingResult pairs further down, each with a 16 and a 32 form, so the
        /// clear, store and report keys can be chosen by one shared size.
        /// </summary>
        public const string ClearGNSSProcessingResult16 = "ClearGNSSProcessingResult16";
        public const string ClearGNSSProcessingResult32 = "ClearGNSSProcessingResult32";
        public const string ClipAndSaveBrightIcon16 = "ClipAndSaveBrightIcon16";
        /// <summary>
        /// The decrease and increase quality keys exist only at 16 and are separate from the
        /// ClipBaseMapIcon16 and ClipBaseMapIcon32 values used by the ribbon constants. A search
        /// for "ClipBaseMap" therefore turns up four strings across two places in the class.
        /// </summary>
        public const string ClipBaseMapDecreaseQuality16 = "ClipBaseMapDecreaseQuality16";
        public const string ClipBaseMapIncreaseQuality16 = "ClipBaseMapIncreaseQuality16";
        /// <summary>
        /// The point-cloud clipping keys come as 16/32 pairs for the plain, box, plane and slice
        /// forms. Inserting "Box", "Plane" or "Slice" before the size gives each variant, and in
        /// this run every value matches its identifier.
        /// </summary>
        public const string ClipPointCloud16 = "ClipPointCloud16";
        public const string ClipPointCloud32 = "ClipPointCloud32";
        public const string ClipPointCloudBox16 = "ClipPointCloudBox16";
        public const string ClipPointCloudBox32 = "ClipPointCloudBox32";
        public const string ClipPointCloudPlane16 = "ClipPointCloudPlane16";
        public const string ClipPointCloudPlane32 = "ClipPointCloudPlane32";
        public const string ClipPointCloudSlice16 = "ClipPointCloudSlice16";
        public const string ClipPointCloudSlice32 = "ClipPointCloudSlice32";
        /// <summary>
        /// Neither this key nor CloseProject has a size. Both stand alone, so code that always
        /// appends a size to a base name cannot reach them.
        /// </summary>
        public const string CloseCogoResult = "CloseCogoResult";
        public const string CloseProject = "CloseProject";
        /// <summary>
        /// These are the two classification keys, Advanced and Basic, and they exist only at 16.
        /// Ordinal order puts Advanced first, matching the declaration.
        /// </summary>
        public const string CodeClassificationAdvanced16 = "CodeClassificationAdvanced16";
        public const string CodeClassificationBasic16 = "CodeClassificationBasic16";
        /// <summary>
        /// The attribute-type keys cover Generic, Integer, Text and Undefined, each at 16. The
        /// prefix stays on all four values; the WithAttribute keys below drop it.
        /// </summary>
        public const string CodeManagerAttributeGenericIcon16 = "CodeManagerAttributeGenericIcon16";
        public const string CodeManagerAttributeIntegerIcon16 = "CodeManagerAttributeIntegerIcon16";
        public const string CodeManagerAttributeTextIcon16 = "CodeManagerAttributeTextIcon16";
        public const string CodeManagerAttributeUndefinedIcon16 = "CodeManagerAttributeUndefinedIcon16";
        public const string CodeManagerCodeAreaIcon16 = "CodeManagerCodeAreaIcon16";
        /// <summary>
        /// This value drops the CodeManager prefix that the identifier carries, and so do the other
        /// WithAttributeIcons16 keys below. The value here is "CodeAreaWithAttributeIcons16", so a
        /// search of the image resources for the identifier text finds nothing.
        /// </summary>
        public const string CodeManagerCodeAreaWithAttributeIcons16 = "CodeAreaWithAttributeIcons16";
        public const string CodeManagerCodeFreeIcon16 = "CodeManagerCodeFreeIcon16";
        public const string CodeManagerCodeFreeWithAttributeIcons16 = "CodeFreeWithAttributeIcons16";
        public const string CodeManagerCodeGroupIcon16 = "CodeManagerCodeGroupIcon16";
        public const string CodeManagerCodeGroupUndefinedIcon16 = "CodeManagerCodeGroupUndefinedIcon16";
        public const string CodeManagerCodeGroupUndefinedWithAttributeIcons16 = "CodeGroupUndefinedWithAttributeIcons16";
        public const string CodeManagerCodeLineIcon16 = "CodeManagerCodeLineIcon16";
        public const string CodeManagerCodeLineWithAttributeIcons16 = "CodeLineWithAttributeIcons16";
        public const string CodeManagerCodePointIcon16 = "CodeManagerCodePointIcon16";
        public const string CodeManagerCodePointWithAttributeIcons16 = "CodePointWithAttributeIcons16";
        public const string CodeManagerCodeTableIcon16 = "CodeManagerCodeTableIcon16";
        /// <summary>
        /// This value also lacks the CodeManager prefix, while its neighbour
        /// CodeManagerCodeGroupUndefinedIcon16 keeps it. Whether a value carries the prefix
        /// therefore cannot be guessed from the identifier; read each constant.
        /// </summary>
        public const string CodeManagerCodeUndefinedIcon16 = "CodeUndefinedIcon16";
        /// <summary>
        /// The two conversion directions each have a 16/32 pair. Swapping the order of
        /// "CodeLineArea" and "CodePoint" in one value gives the other direction's value, as the
        /// four lines here show.
        /// </summary>
        public const string CodeManagerConvertCodeLineAreaToCodePointIcon16 = "CodeManagerConvertCodeLineAreaToCodePointIcon16";
        public const string CodeManagerConvertCodeLineAreaToCodePointIcon32 = "CodeManagerConvertCodeLineAreaToCodePointIcon32";
        public const string CodeManagerConvertCodePointToCodeLineAreaIcon16 = "CodeManagerConvertCodePointToCodeLineAreaIcon16";
        public const string CodeManagerConvertCodePointToCodeLineAreaIcon32 = "CodeManagerConvertCodePointToCodeLineAreaIcon32";
        public const string CodeManagerLineStylesIcon16 = "CodeManagerLineStylesIcon16";
        /// <summary>
        /// These three New keys exist only at 32, so no 16 form can be reached through this class.
        /// </summary>
        public const string CodeManagerNewAttributeIcon32 = "CodeManagerNewAttributeIcon32";
        public const string CodeManagerNewCodeGroupIcon32 = "CodeManagerNewCodeGroupIcon32";
        public const string CodeManagerNewCodeIcon32 = "CodeManagerNewCodeIcon32";
        /// <summary>
        /// Both identifier and value write this prefix in capitals, while most neighbours use
        /// "Cogo". A case-sensitive filter on "Cogo" therefore skips this key,
        /// COGOComputePointsBrightIcon16 and the two COGOMeasure keys.
        /// </summary>
        public const string COGOAddPointBrightIcon16 = "COGOAddPointBrightIcon16";
        /// <summary>
        /// The compute keys from here exist only at 32, except the forward-intersection pair, which
        /// has 16 and 32. The capitalized COGOComputePointsBrightIcon16 is a separate 16 key with
        /// different text.
        /// </summary>
        public const string CogoComputeArcBasePointIcon32 = "CogoComputeArcBasePointIcon32";
        public const string CogoComputeArcOffsetPointIcon32 = "CogoComputeArcOffsetPointIcon32";
        public const string CogoComputeArcSegmentationIcon32 = "CogoComputeArcSegmentationIcon32";
        public const string CogoComputeLineBasePointIcon32 = "CogoComputeLineBasePointIcon32";
        public const string CogoComputeLineOffsetPointIcon32 = "CogoComputeLineOffsetPointIcon32";
        public const string CogoComputeLineSegmentationIcon32 = "CogoComputeLineSegmentationIcon32";
        public const string CogoComputePointBearingBearingIcon32 = "CogoComputePointBearingBearingIcon32";
        public const string CogoComputePointBearingDistanceIcon32 = "CogoComputePointBearingDistanceIcon32";
        public const string CogoComputePointDistanceDistanceIcon32 = "CogoComputePointDistanceDistanceIcon32";
        public const string CogoComputePointIcon32 = "CogoComputePointIcon32";
        public const string CogoComputePointLineIntersectionIcon32 = "CogoComputePointLineIntersectionIcon32";
        public const string CogoComputePointMeasurementsIcon32 = "CogoComputePointMeasurementsIcon32";
        public const string COGOComputePointsBrightIcon16 = "COGOComputePointsBrightIcon16";
        public const string CogoComputePointTraverseIcon32 = "CogoComputePointTraverseIcon32";
        public const string CogoComputForwardIntersectionIcon16 = "CogoComputForwardIntersectionIcon16";
        public const string CogoComputForwardIntersectionIcon32 = "CogoComputForwardIntersectionIcon32";
        public const string COGOMeasurePointBrightIcon16 = "COGOMeasurePointBrightIcon16";
        public const string COGOMeasurePointToPointIcon16 = "COGOMeasurePointToPointIcon16";
        public const string CogoReportIcon16 = "CogoReportIcon16";
        /// <summary>
        /// The wizard key comes as a 16/32 pair, and each value equals its identifier.
        /// </summary>
        public const string CogoShiftRotateScaleWizardIcon16 = "CogoShiftRotateScaleWizardIcon16";
        public const string CogoShiftRotateScaleWizardIcon32 = "CogoShiftRotateScaleWizardIcon32";
        /// <summary>
        /// This key pairs by name with ExpandAllIcon16, and CollapseIcon16 pairs with ExpandIcon16.
        /// The two pairs are separate strings, so switching between collapse and expand states has
        /// to name the matching constant of the same pair.
        /// </summary>
        public const string CollapseAllIcon16 = "CollapseAllIcon16";
        public const string CollapseIcon16 = "CollapseIcon16";
        /// <summary>
        /// The group keys for comparison maps and cut/fill maps are parallel 16 keys. The navigator
        /// keys for the same kinds of object are different strings in the ProjectNavigator block.
        /// </summary>
        public const string ComparisonMapGroupIcon16 = "ComparisonMapGroupIcon16";
        public const string ComputeIcon16 = "ComputeIcon16";
        /// <summary>
        /// The "1D", "2D" and "3D" here are name text inside the context-menu keys. The size is the
        /// final 16, so a parser collecting every digit of "ContextMenu2DIcon16" would get "216".
        /// </summary>
        public const string ContextMenu1DIcon16 = "ContextMenu1DIcon16";
        public const string ContextMenu2DIcon16 = "ContextMenu2DIcon16";
        public const string ContextMenu3DIcon16 = "ContextMenu3DIcon16";
        /// <summary>
        /// The plain and "Bright" add keys are separate strings that differ by the inserted word.
        /// Where both forms of an image exist, each is requested by its own constant.
        /// </summary>
        public const string ContextMenuAdd16 = "ContextMenuAdd16";
        public const string ContextMenuAddBright16 = "ContextMenuAddBright16";
        /// <summary>
        /// The start, middle and end point-insertion keys are declared in ordinal order (End, Mid,
        /// Start), not in the order along a line.
        /// </summary>
        public const string ContextMenuAddPointEndLine16 = "ContextMenuAddPointEndLine16";
        public const string ContextMenuAddPointMidLine16 = "ContextMenuAddPointMidLine16";
        public const string ContextMenuAddPointStartLine16 = "ContextMenuAddPointStartLine16";
        public const string ContextMenuAddToImageGroupIcon16 = "ContextMenuAddToImageGroupIcon16";
        public const string ContextMenuAutoAddIcon16 = "ContextMenuAutoAddIcon16";
        /// <summary>
        /// The cancel and end feature-editing keys are separate 16 keys. The close-shape and
        /// revert-last keys further down share the "ContextMenuFeatureEditing" prefix, while these
        /// two put the action word first.
        /// </summary>
        public const string ContextMenuCancelFeatureEditing16 = "ContextMenuCancelFeatureEditing16";
        public const string ContextMenuCenterTo16 = "ContextMenuCenterTo16";
        /// <summary>
        /// Two sets of conversion keys exist: segment-level "ConvertSegmentTo" and whole-feature
        /// "ConvertTo". Only the whole-feature set has an Arc key. The ribbon's Edit group has its
        /// own ConvertTo keys with different values.
        /// </summary>
        public const string ContextMenuConvertSegmentToLine16 = "ContextMenuConvertSegmentToLine16";
        public const string ContextMenuConvertSegmentToSpline16 = "ContextMenuConvertSegmentToSpline16";
        public const string ContextMenuConvertToArc16 = "ContextMenuConvertToArc16";
        public const string ContextMenuConvertToLine16 = "ContextMenuConvertToLine16";
        public const string ContextMenuConvertToSpline16 = "ContextMenuConvertToSpline16";
        /// <summary>
        /// The context-menu copy-to-library keys have ribbon counterparts under
        /// RibbonTabFeaturesGroupCad with different values. A menu entry and a ribbon button for
        /// the same action therefore request different strings.
        /// </summary>
        public const string ContextMenuCopyAllFromLayerToLibrary16 = "ContextMenuCopyAllFromLayerToLibrary16";
        public const string ContextMenuCopyAllPointsFromLayerToLibrary16 = "ContextMenuCopyAllPointsFromLayerToLibrary16";
        public const string ContextMenuCopyFromCad16 = "ContextMenuCopyFromCad16";
        public const string ContextMenuCopyPointsToLibrary16 = "ContextMenuCopyPointsToLibrary16";
        public const string ContextMenuCopyToAlignmentLibraryIcon16 = "ContextMenuCopyToAlignmentLibraryIcon16";
        public const string ContextMenuCopyToLibrary16 = "ContextMenuCopyToLibrary16";
        public const string ContextMenuCopyToRoadLibraryIcon16 = "ContextMenuCopyToRoadLibraryIcon16";
        /// <summary>
        /// This VRS key is distinct from GNSSVRSCreateIcon16 and GNSSVRSIcon16. Three strings in
        /// the class contain "VRS", and each must be named on its own.
        /// </summary>
        public const string ContextMenuCreateGNSSVRSIcon16 = "ContextMenuCreateGNSSVRSIcon16";
        /// <summary>
        /// The value differs from the identifier in wording, not just case, and has no size suffix.
        /// A search for the identifier text in the image resources finds nothing. The value matches
        /// its counterpart on the ContextMenuUse line except for "Dont".
        /// </summary>
        public const string ContextMenuDoNotUse = "ContextMenuDontUseObservationForAdjustment";
        public const string ContextMenuDownloadIcon16 = "ContextMenuDownloadIcon16";
        public const string ContextMenuDownloadSelectionIcon16 = "ContextMenuDownloadSelectionIcon16";
        public const string ContextMenuEndFeatureEditing16 = "ContextMenuEndFeatureEditing16";
        /// <summary>
        /// Close-shape and revert-last keep the FeatureEditing segment before the action, unlike
        /// the cancel and end keys above. A prefix search on "ContextMenuFeatureEditing" returns
        /// only these two.
        /// </summary>
        public const string ContextMenuFeatureEditingCloseShape16 = "ContextMenuFeatureEditingCloseShape16";
        public const string ContextMenuFeatureEditingRevertLast16 = "ContextMenuFeatureEditingRevertLast16";
        public const string ContextMenuJoin16 = "ContextMenuJoin16";
        public const string ContextMenuMergeImageGroupsIcon16 = "ContextMenuMergeImageGroupsIcon16";
        /// <summary>
        /// The context-menu "New" keys cover arc, area, image group, line, photo point and spline,
        /// each only at 16. The matching ribbon keys further down come with 32 forms as well.
        /// </summary>
        public const string ContextMenuNewArc16 = "ContextMenuNewArc16";
        public const string ContextMenuNewArea16 = "ContextMenuNewArea16";
        public const string ContextMenuNewImageGroupIcon16 = "ContextMenuNewImageGroupIcon16";
        public const string ContextMenuNewLine16 = "ContextMenuNewLine16";
        public const string ContextMenuNewPhotoPointIcon16 = "ContextMenuNewPhotoPointIcon16";
        public const string ContextMenuNewSpline16 = "ContextMenuNewSpline16";
        /// <summary>
        /// This key is not the same string as the plain None key. Here "None" is a word inside a
        /// longer value, and a lookup for one never returns the other.
        /// </summary>
        public const string ContextMenuNoneIcon16 = "ContextMenuNoneIcon16";
        public const string ContextMenuRecover16 = "ContextMenuRecover16";
        /// <summary>
        /// The general reduce-scans key is followed by three variants that append "ByCount",
        /// "ByDistance" or "ByPercentage" before the size. A StartsWith check on
        /// "ContextMenuReduceScans" matches all four.
        /// </summary>
        public const string ContextMenuReduceScans16 = "ContextMenuReduceScans16";
        public const string ContextMenuReduceScansByCount16 = "ContextMenuReduceScansByCount16";
        public const string ContextMenuReduceScansByDistance16 = "ContextMenuReduceScansByDistance16";
        public const string ContextMenuReduceScansByPercentage16 = "ContextMenuReduceScansByPercentage16";
        /// <summary>
        /// The general remove-from key and the image-group one are separate strings. Because the
        /// general value is not a prefix of the other, a StartsWith check for it will not also
        /// match the image-group key.
        /// </summary>
        public const string ContextMenuRemoveFrom16 = "ContextMenuRemoveFrom16";
        public const string ContextMenuRemoveFromImageGroupIcon16 = "ContextMenuRemoveFromImageGroupIcon16";
        public const string ContextMenuReverseLine16 = "ContextMenuReverseLine16";
        public const string ContextMenuSelectColumns16 = "ContextMenuSelectColumns16";
        public const string ContextMenuSetAsCenterline16 = "ContextMenuSetAsCenterline16";
        public const string ContextMenuSplitFeature16 = "ContextMenuSplitFeature16";
        /// <summary>
        /// Like ContextMenuDoNotUse, this value spells out more than the identifier and has no
        /// size. The two values differ only by the "Dont" segment, so toggling between them means
        /// choosing one of the two constants.
        /// </summary>
        public const string ContextMenuUse = "ContextMenuUseObservationForAdjustment";
        public const string ContextMenuZoomTo16 = "ContextMenuZoomTo16";
        /// <summary>
        /// The identifier and the value name different actions, "SaveReportAs" versus "SendReport",
        /// and the line sits outside alphabetical order. The image requested is the one stored
        /// under the value's text.
        /// </summary>
        public const string ContextMenuSaveReportAs16 = "ContextMenuSendReport16";
        public const string CoordinateConversionIcon16 = "CoordinateConversionIcon16";
        public const string CoordinateConversionIcon32 = "CoordinateConversionIcon32";
        public const string CoordinateSystemIcon16 = "CoordinateSystemIcon16";
        /// <summary>
        /// The coordinate-system key exists at 16, 24 and 32. The 24 form makes it one of the keys
        /// with three sizes, so code cycling sizes from 16 straight to 32 skips a form that exists
        /// here.
        /// </summary>
        public const string CoordinateSystemIcon24 = "CoordinateSystemIcon24";
        public const string CoordinateSystemIcon32 = "CoordinateSystemIcon32";
        /// <summary>
        /// The in-use and master variants exist only at 16. They insert a word before "Icon16", so
        /// the plain key is not a prefix of either.
        /// </summary>
        public const string CoordinateSystemInUseIcon16 = "CoordinateSystemInUseIcon16";
        public const string CoordinateSystemMasterIcon16 = "CoordinateSystemMasterIcon16";
        /// <summary>
        /// Three copy keys exist: Copy16, CopyBrightIcon16 and CopyIcon16. Copy16 and CopyIcon16
        /// are different strings, so the one a caller names decides the image, even though the
        /// identifiers look interchangeable.
        /// </summary>
        public const string Copy16 = "Copy16";
        public const string CopyBrightIcon16 = "CopyBrightIcon16";
        public const string CopyIcon16 = "CopyIcon16";
        /// <summary>
        /// The copy-to key comes as a 16/32 pair without an "Icon" segment, unlike CopyIcon16 just
        /// above.
        /// </summary>
        public const string CopyTo16 = "CopyTo16";
        public const string CopyTo32 = "CopyTo32";
        /// <summary>
        /// The field-file pair has the "Cscs" prefix. CscsModelIcon16 and NewCscsModelIcon32 are
        /// separate keys with the same prefix, at one size each.
        /// </summary>
        public const string CreateCscsFieldFileIcon16 = "CreateCscsFieldFileIcon16";
        public const string CreateCscsFieldFileIcon32 = "CreateCscsFieldFileIcon32";
        /// <summary>
        /// The geoid field-file keys have a "Bright" 16 key with an extra "Generation" segment,
        /// plus a plain 16/32 pair. Inserting only "Bright" into the plain 16 value gives a string
        /// that no constant holds.
        /// </summary>
        public const string CreateGeoidFieldFileGenerationBrightIcon16 = "CreateGeoidFieldFileGenerationBrightIcon16";
        public const string CreateGeoidFieldFileIcon16 = "CreateGeoidFieldFileIcon16";
        public const string CreateGeoidFieldFileIcon32 = "CreateGeoidFieldFileIcon32";
        /// <summary>
        /// The CreateNew keys from here are all 16 keys with "Bright" before "Icon". The view-point
        /// key at the end of the run breaks that pattern and has no "Bright".
        /// </summary>
        public const string CreateNewAlignmentBrightIcon16 = "CreateNewAlignmentBrightIcon16";
        public const string CreateNewComparisonMapBrightIcon16 = "CreateNewComparisonMapBrightIcon16";
        public const string CreateNewCrossSectionBrightIcon16 = "CreateNewCrossSectionBrightIcon16";
        public const string CreateNewCrossSectionComponentBrightIcon16 = "CreateNewCrossSectionComponentBrightIcon16";
        public const string CreateNewCutFillMapBrightIcon16 = "CreateNewCutFillMapBrightIcon16";
        public const string CreateNewMaterialLayerBrightIcon16 = "CreateNewMaterialLayerBrightIcon16";
        public const string CreateNewReferenceStationBrightIcon16 = "CreateNewReferenceStationBrightIcon16";
        public const string CreateNewRoadBrightIcon16 = "CreateNewRoadBrightIcon16";
        public const string CreateNewSiteBrightIcon16 = "CreateNewSiteBrightIcon16";
        public const string CreateNewVerticalAlignmentBrightIcon16 = "CreateNewVerticalAlignmentBrightIcon16";
        public const string CreateNewViewPointIcon16 = "CreateNewViewPointIcon16";
        /// <summary>
        /// The road-element surface key is a 16/32 pair, and each value equals its identifier.
        /// </summary>
        public const string CreateRoadElementSurfaceIcon16 = "CreateRoadElementSurfaceIcon16";
        public const string CreateRoadElementSurfaceIcon32 = "CreateRoadElementSurfaceIcon32";
        /// <summary>
        /// The cross-section keys for assignments, component, connection, plain, point and template
        /// are all at 16. The Edit, Link and Unlink cross-section keys elsewhere are separate
        /// strings with other prefixes.
        /// </summary>
        public const string CrossSectionAssignmentsIcon16 = "CrossSectionAssignmentsIcon16";
        public const string CrossSectionComponentIcon16 = "CrossSectionComponentIcon16";
        public const string CrossSectionConnectionIcon16 = "CrossSectionConnectionIcon16";
        public const string CrossSectionIcon16 = "CrossSectionIcon16";
        public const string CrossSectionPointIcon16 = "CrossSectionPointIcon16";
        public const string CrossSectionTemplateIcon16 = "CrossSectionTemplateIcon16";
        public const string CscsModelIcon16 = "CscsModelIcon16";
        public const string CustomisationManager16 = "CustomisationManager16";
        public const string Cut16 = "Cut16";
        /// <summary>
        /// This group key and ComparisonMapGroupIcon16 share the "MapGroupIcon16" ending. An
        /// EndsWith check on that text matches both.
        /// </summary>
        public const string CutFillMapGroupIcon16 = "CutFillMapGroupIcon16";
        public const string DataAttributeTableIcon16 = "DataAttributeTableIcon16";
        /// <summary>
        /// The delete key exists at 16, 32 and 9. Besides this one, ErrorIcon9, InfoIcon9,
        /// ProcessedIcon9, WarningIcon9 and ObjectInspectorDrillDownIcon9 end in 9, so
        /// size-handling code cannot assume 16 is the smallest.
        /// </summary>
        public const string DeleteIcon16 = "DeleteIcon16";
        public const string DeleteIcon32 = "DeleteIcon32";
        public const string DeleteIcon9 = "DeleteIcon9";
        /// <summary>
        /// Clearing search text and the search box use two distinct 16 keys, and neither is a
        /// prefix of the other.
        /// </summary>
        public const string DeleteSearchTextIcon16 = "DeleteSearchTextIcon16";
        /// <summary>
        /// Four DirectoryTree values put an underscore after "DirectoryTree" (default folder, error
        /// folder, my computer, recent group), while the drive-type and library values do not.
        /// Concatenating "DirectoryTree" + "DefaultFolder" therefore gives a string that no
        /// constant holds.
        /// </summary>
        public const string DirectoryTreeDefaultFolder = "DirectoryTree_DefaultFolder";
        /// <summary>
        /// The drive-type values end in "Image" and have no size. Cd, Floppy, Hdd, Network and
        /// Other make up the set, and it does not match the Icon16 drive keys name for name.
        /// </summary>
        public const string DirectoryTreeDriveTypeCdImage = "DirectoryTreeDriveTypeCdImage";
        public const string DirectoryTreeDriveTypeFloppyImage = "DirectoryTreeDriveTypeFloppyImage";
        public const string DirectoryTreeDriveTypeHddImage = "DirectoryTreeDriveTypeHddImage";
        public const string DirectoryTreeDriveTypeNetworkImage = "DirectoryTreeDriveTypeNetworkImage";
        public const string DirectoryTreeDriveTypeOtherImage = "DirectoryTreeDriveTypeOtherImage";
        public const string DirectoryTreeErrorFolder = "DirectoryTree_ErrorFolder";
        public const string DirectoryTreeLibrary = "DirectoryTreeLibrary";
        public const string DirectoryTreeMyComputer = "DirectoryTree_MyComputer";
        public const string DirectoryTreeRecentGroupImage = "DirectoryTree_RecentGroupImage";
        /// <summary>
        /// The discard-clippings pair sits apart from the ToggleApplyClippings pair further down.
        /// Both exist at 16 and 32, and neither uses an "Icon" segment.
        /// </summary>
        public const string DiscardClippings16 = "DiscardClippings16";
        public const string DiscardClippings32 = "DiscardClippings32";
        /// <summary>
        /// The three document keys exist only at 32 and differ by one inserted word each: plain,
        /// "Search" and "Web".
        /// </summary>
        public const string DocumentIcon32 = "DocumentIcon32";
        public const string DocumentSearchIcon32 = "DocumentSearchIcon32";
        public const string DocumentWebIcon32 = "DocumentWebIcon32";
        /// <summary>
        /// Both cross-section edit keys exist only at 16. The connections key inserts "Connections"
        /// after "Points", so the points key is a prefix of it and a StartsWith check would match
        /// both.
        /// </summary>
        public const string EditCrossSectionPointsConnectionsIcon16 = "EditCrossSectionPointsConnectionsIcon16";
        public const string EditCrossSectionPointsIcon16 = "EditCrossSectionPointsIcon16";
        public const string EditIcon16 = "EditIcon16";
        /// <summary>
        /// The infrastructure edit keys come as 16/32 pairs for plain, add-above, add-below and
        /// mirror. In this run every value equals its identifier.
        /// </summary>
        public const string EditInfrastructureAddAboveIcon16 = "EditInfrastructureAddAboveIcon16";
        public const string EditInfrastructureAddAboveIcon32 = "EditInfrastructureAddAboveIcon32";
        public const string EditInfrastructureAddBelowIcon16 = "EditInfrastructureAddBelowIcon16";
        public const string EditInfrastructureAddBelowIcon32 = "EditInfrastructureAddBelowIcon32";
        public const string EditInfrastructureIcon16 = "EditInfrastructureIcon16";
        public const string EditInfrastructureIcon32 = "EditInfrastructureIcon32";
        public const string EditInfrastructureMirrorIcon16 = "EditInfrastructureMirrorIcon16";
        public const string EditInfrastructureMirrorIcon32 = "EditInfrastructureMirrorIcon32";
        /// <summary>
        /// The ellipse key is a 16/32 pair. EllipsoidIcon16 on the next line has different text and
        /// only a 16 form.
        /// </summary>
        public const string EllipseNeoIcon16 = "EllipseNeoIcon16";
        public const string EllipseNeoIcon32 = "EllipseNeoIcon32";
        public const string EllipsoidIcon16 = "EllipsoidIcon16";
        /// <summary>
        /// The error key exists at 16 and 9, and the smaller form shares the same name stem. The
        /// notification-center error key further down is a separate string.
        /// </summary>
        public const string ErrorIcon16 = "ErrorIcon16";
        public const string ErrorIcon9 = "ErrorIcon9";
        public const string ExitIcon16 = "ExitIcon16";
        public const string ExpandAllIcon16 = "ExpandAllIcon16";
        public const string ExpandIcon16 = "ExpandIcon16";
        /// <summary>
        /// Export-all and export-selection exist only at 16, while the plain export key also has a
        /// 32 form. A size swap on the two variants gives no matching constant.
        /// </summary>
        public const string ExportAllIcon16 = "ExportAllIcon16";
        public const string ExportIcon16 = "ExportIcon16";
        public const string ExportIcon32 = "ExportIcon32";
        public const string ExportSelectionIcon16 = "ExportSelectionIcon16";
        /// <summary>
        /// The baseline-extraction key and the cross-section extraction keys are separate entries.
        /// The cross-section one has a plain and a "Bright" form at 16.
        /// </summary>
        public const string ExtractBaselinesFromGNSSChainIcon16 = "ExtractBaselinesFromGNSSChainIcon16";
        public const string ExtractCrossSectionBrightIcon16 = "ExtractCrossSectionBrightIcon16";
        public const string ExtractCrossSectionIcon16 = "ExtractCrossSectionIcon16";
        public const string ExtractIcon16 = "ExtractIcon16";
        /// <summary>
        /// Four eye keys are declared: button, plain, white and locked-layer. Here "White" comes
        /// before "Icon", whereas ImageIconWhite16 puts it after, so the position of a modifier
        /// cannot be derived from one example.
        /// </summary>
        public const string EyeButtonIcon16 = "EyeButtonIcon16";
        public const string EyeIcon16 = "EyeIcon16";
        public const string EyeWhiteIcon16 = "EyeWhiteIcon16";
        public const string EyeLockedLayerIcon16 = "EyeLockedLayerIcon16";
        /// <summary>
        /// This identifier spells "Favourites", while the add, remove and is-favorite keys spell
        /// "Favorite". A case-sensitive search for one spelling misses the other.
        /// </summary>
        public const string FavouritesIcon16 = "FavouritesIcon16";
        public const string FieldCodeGroupIcon16 = "FieldCodeGroupIcon16";
        /// <summary>
        /// Building the file key by concatenation, "FileIcon" + "16", gives "FileIcon16", but the
        /// value has an underscore. Code must read the constant instead of constructing the name.
        /// </summary>
        public const string FileIcon16 = "File_Icon16"; // because of case
        /// <summary>
        /// The value and the identifier differ in more than case, so a search of the image
        /// resources for the identifier text will not find this key. The lookup uses the value
        /// exactly as written.
        /// </summary>
        public const string Filter24 = "Filer24";
        public const string FilterIcon16 = "FilterIcon16";
        public const string FlightReportIcon16 = "FlightReportIcon16";
        public const string FloppyDriveIcon16 = "FloppyDriveIcon16";
        /// <summary>
        /// For example, "FolderIcon" + "16" gives "FolderIcon16", but this value is
        /// "Folder_Icon16". The 32 key and the plural folders key below follow the same underscore
        /// form.
        /// </summary>
        public const string FolderIcon16 = "Folder_Icon16"; // because of case
        public const string FolderIcon32 = "Folder_Icon32"; // because of case
        public const string FoldersIcon16 = "Folders_Icon16"; // because of case
        /// <summary>
        /// The generic settings header key exists only at 16. Ordinal order puts "Generic" before
        /// "Geoid", matching the next line.
        /// </summary>
        public const string GenericSettingsWindowHeaderIcon16 = "GenericSettingsWindowHeaderIcon16";
        public const string GeoidModelIcon16 = "GeoidModelIcon16";
        public const string GeometrySegmentArcIcon16 = "GeometrySegmentArcIcon16";
        /// <summary>
        /// The value inserts "Cubic", which the identifier lacks. A Contains("Cubic") filter on
        /// values matches both this key and the cubic-parabola key, while the same filter on
        /// identifiers matches only the cubic-parabola one.
        /// </summary>
        public const string GeometrySegmentBlossIcon16 = "GeometrySegmentCubicBlossIcon16";
        public const string GeometrySegmentClothoidIcon16 = "GeometrySegmentClothoidIcon16";
        public const string GeometrySegmentCubicParabolaIcon16 = "GeometrySegmentCubicParabolaIcon16";
        public const string GeometrySegmentLineIcon16 = "GeometrySegmentLineIcon16";
        public const string GeometrySegmentParabolaIcon16 = "GeometrySegmentParabolaIcon16";
        /// <summary>
        /// The georeferenced-images key and its "Node" variant are separate 16 keys, and the plain
        /// value is a prefix of the node value.
        /// </summary>
        public const string GeoreferencedImagesIcon16 = "GeoreferencedImagesIcon16";
        public const string GeoreferencedImagesNodeIcon16 = "GeoreferencedImagesNodeIcon16";
        /// <summary>
        /// The GNSS keys in this region use both "GNSS" and "Gnss" in identifiers and values. The
        /// download-workflow and some manager keys use the mixed-case form, so a case-sensitive
        /// prefix search on either spelling returns only part of the group.
        /// </summary>
        public const string GNSSAntennaCalibrationIcon16 = "GNSSAntennaCalibrationIcon16";
        public const string GNSSAntennaIcon16 = "GNSSAntennaIcon16";
        public const string GNSSBaseline16 = "GNSSBaseline16";
        /// <summary>
        /// The baseline tab key exists only at 24. The observation, chains, interval and
        /// processing-results tab keys also end in 24, so the tab images form a size set apart from
        /// the 16/32 pairs.
        /// </summary>
        public const string GNSSBaseLineTabIcon24 = "GNSSBaseLineTabIcon24";
        /// <summary>
        /// The chain keys come in averaged, navigated and post-processed variants plus the plain
        /// one, all at 16. The plain value is a prefix of the variants, so StartsWith on it matches
        /// all four.
        /// </summary>
        public const string GNSSChainAveragedIcon16 = "GNSSChainAveragedIcon16";
        public const string GNSSChainIcon16 = "GNSSChainIcon16";
        public const string GNSSChainNavigatedIcon16 = "GNSSChainNavigatedIcon16";
        public const string GNSSChainPostProcessedIcon16 = "GNSSChainPostProcessedIcon16";
        /// <summary>
        /// The value says "Chain" where the identifier says "Chains". A search for the identifier
        /// text in the image resources finds nothing, and the value string is the one to look for.
        /// </summary>
        public const string GNSSChainsTabIcon24 = "GNSSChainTabIcon24";
        /// <summary>
        /// These download keys are separate from the GnssDownloadDownload pair below. Values like
        /// "GNSSDownload16" and "GnssDownloadDownloadIcon16" differ in case, wording and form.
        /// </summary>
        public const string GNSSDownload16 = "GNSSDownload16";
        public const string GNSSDownload32 = "GNSSDownload32";
        /// <summary>
        /// The download-workflow keys from here come as 16/32 pairs: add to site group, download,
        /// manage, manager, new site group, new site and update station list. In this run each
        /// value equals its identifier.
        /// </summary>
        public const string GnssDownloadAddToSiteGroupIcon16 = "GnssDownloadAddToSiteGroupIcon16";
        public const string GnssDownloadAddToSiteGroupIcon32 = "GnssDownloadAddToSiteGroupIcon32";
        public const string GnssDownloadDownloadIcon16 = "GnssDownloadDownloadIcon16";
        public const string GnssDownloadDownloadIcon32 = "GnssDownloadDownloadIcon32";
        public const string GnssDownloadManageIcon16 = "GnssDownloadManageIcon16";
        public const string GnssDownloadManageIcon32 = "GnssDownloadManageIcon32";
        public const string GnssDownloadManager16 = "GnssDownloadManager16";
        public const string GnssDownloadManager32 = "GnssDownloadManager32";
        public const string GnssDownloadNewSiteGroupIcon16 = "GnssDownloadNewSiteGroupIcon16";
        public const string GnssDownloadNewSiteGroupIcon32 = "GnssDownloadNewSiteGroupIcon32";
        public const string GnssDownloadNewSiteIcon16 = "GnssDownloadNewSiteIcon16";
        public const string GnssDownloadNewSiteIcon32 = "GnssDownloadNewSiteIcon32";
        public const string GnssDownloadUpdateStationListIcon16 = "GnssDownloadUpdateStationListIcon16";
        public const string GnssDownloadUpdateStationListIcon32 = "GnssDownloadUpdateStationListIcon32";
        public const string GNSSIntervalIcon16 = "GNSSIntervalIcon16";
        public const string GNSSIntervalTabIcon24 = "GNSSIntervalTabIcon24";
        public const string GNSSManagerFindNearbyReferenceStations16 = "GNSSManagerFindNearbyReferenceStations16";
        /// <summary>
        /// The hide and show project-data keys pair by name and differ only by "Hide" and "Show".
        /// They are separated by the flat-list and grouped-list keys because the declarations
        /// follow ordinal order.
        /// </summary>
        public const string GnssManagerHideProjectDataIcon16 = "GnssManagerHideProjectDataIcon16";
        public const string GNSSManagerIcon16 = "GNSSManagerIcon16";
        public const string GNSSManagerIcon32 = "GNSSManagerIcon32";
        /// <summary>
        /// The flat and grouped list keys differ only in "Flat" and "Grouped", and both exist only
        /// at 16.
        /// </summary>
        public const string GnssManagerShowFlatList16 = "GnssManagerShowFlatList16";
        public const string GnssManagerShowGroupedList16 = "GnssManagerShowGroupedList16";
        public const string GnssManagerShowProjectDataIcon16 = "GnssManagerShowProjectDataIcon16";
        public const string GNSSMessageGroupIcon16 = "GNSSMessageGroupIcon16";
        public const string GNSSMixedTrackIcon16 = "GNSSMixedTrackIcon16";
        /// <summary>
        /// Automatic, reference, rover and SPP modes have 16/32 pairs, but manual processing exists
        /// only at 16. A size swap on the manual key gives no matching constant.
        /// </summary>
        public const string GNSSModeAutomatic16 = "GNSSModeAutomatic16";
        public const string GNSSModeAutomatic32 = "GNSSModeAutomatic32";
        public const string GNSSModeManualProcessing16 = "GNSSModeManualProcessing16";
        public const string GNSSModeRefrence16 = "GNSSModeRefrence16";
        public const string GNSSModeRefrence32 = "GNSSModeRefrence32";
        public const string GNSSModeRover16 = "GNSSModeRover16";
        public const string GNSSModeRover32 = "GNSSModeRover32";
        public const string GNSSModeSPP16 = "GNSSModeSPP16";
        public const string GNSSModeSPP32 = "GNSSModeSPP32";
        public const string GNSSMovingIntervalIcon16 = "GNSSMovingIntervalIcon16";
        public const string GNSSObservationTabIcon24 = "GNSSObservationTabIcon24";
        public const string GNSSObstructionIcon16 = "GNSSObstructionIcon16";
        public const string GNSSPlanningIcon16 = "GNSSPlanningIcon16";
        public const string GNSSProcessingResultGroupIcon16 = "GNSSProcessingResultGroupIcon16 ";
        public const string GNSSProcessingResultIcon16 = "GNSSProcessingResultIcon16";
        public const string GNSSProcessingResultsTabIcon24 = "GNSSProcessingResultsTabIcon24 ";
        /// <summary>
        /// The reference-station keys come in plain, new and user-defined forms. Plain and
        /// user-defined are 16/32 pairs whose values equal their identifiers, while the new pair
        /// uses underscores.
        /// </summary>
        public const string GNSSReferenceStation16 = "GNSSReferenceStation16";
        public const string GNSSReferenceStation32 = "GNSSReferenceStation32";
        /// <summary>
        /// For example, "GNSSReferenceStation" + "New" + "16" gives a string that no constant
        /// holds, because the value separates "New" and the size with underscores.
        /// </summary>
        public const string GNSSReferenceStationNew16 = "GNSSReferenceStation_New_16"; // because of case
        public const string GNSSReferenceStationNew32 = "GNSSReferenceStation_New_32"; // because of case
        public const string GNSSReferenceStationUserDefined16 = "GNSSReferenceStationUserDefined16";
        public const string GNSSReferenceStationUserDefined32 = "GNSSReferenceStationUserDefined32";
        /// <summary>
        /// The suggested-baselines key is a 16/32 pair without an "Icon" segment.
        /// </summary>
        public const string GNSSSuggestedBaselines16 = "GNSSSuggestedBaselines16";
        public const string GNSSSuggestedBaselines32 = "GNSSSuggestedBaselines32";
        /// <summary>
        /// The timeline keys include clear selection, clear windows, open and close satellite view,
        /// exclude and include satellite, go-to and reset view. None has an "Icon" segment except
        /// the on/off pairs that follow.
        /// </summary>
        public const string GNSSTimeLineClearSelection16 = "GNSSTimeLineClearSelection16";
        public const string GNSSTimeLineClearWindows16 = "GNSSTimeLineClearWindows16";
        public const string GNSSTimeLineCloseSatelliteView16 = "GNSSTimeLineCloseSatelliteView16";
        /// <summary>
        /// The CNo, cycle-slip and elevation displays each have an Off and an On key. A toggle that
        /// selects by a flag must name both, for example true giving the On key and false the Off
        /// key, since neither value is derived from the other.
        /// </summary>
        public const string GNSSTimeLineCNoOffIcon16 = "GNSSTimeLineCNoOffIcon16";
        public const string GNSSTimeLineCNoOnIcon16 = "GNSSTimeLineCNoOnIcon16";
        public const string GNSSTimeLineCycleSlipOffIcon16 = "GNSSTimeLineCycleSlipOffIcon16";
        public const string GNSSTimeLineCycleSlipOnIcon16 = "GNSSTimeLineCycleSlipOnIcon16";
        public const string GNSSTimeLineElevationOffIcon16 = "GNSSTimeLineElevationOffIcon16";
        public const string GNSSTimeLineElevationOnIcon16 = "GNSSTimeLineElevationOnIcon16";
        /// <summary>
        /// The exclude and include satellite keys differ only in "Exclude" and "Include". The open
        /// and close satellite-view keys form a similar pair a few lines apart.
        /// </summary>
        public const string GNSSTimeLineExcludeSatellite16 = "GNSSTimeLineExcludeSatellite16";
        public const string GNSSTimeLineGoTo16 = "GNSSTimeLineGoTo16";
        public const string GNSSTimeLineIncludeSatellite16 = "GNSSTimeLineIncludeSatellite16";
        public const string GNSSTimeLineOpenSatelliteView16 = "GNSSTimeLineOpenSatelliteView16";
        public const string GNSSTimeLineResetView16 = "GNSSTimeLineResetView16";
        /// <summary>
        /// The VRS create key is a 16/32 pair, and the plain VRS key exists only at 16.
        /// </summary>
        public const string GNSSVRSCreateIcon16 = "GNSSVRSCreateIcon16";
        public const string GNSSVRSCreateIcon32 = "GNSSVRSCreateIcon32";
        public const string GNSSVRSIcon16 = "GNSSVRSIcon16";
        public const string GraphicalView16 = "GraphicalView16";
        public const string GreenCheck16 = "GreenCheck16";
        /// <summary>
        /// The ground-control-point kind values separate their parts with underscores that the
        /// identifiers omit. For example, the none key's value is
        /// "GroundControlPointKind_None_Icon16", so concatenating parts without underscores does
        /// not reach it.
        /// </summary>
        public const string GroundControlPointKindGroundControlPointIcon16 = "GroundControlPointKind_GroundControlPoint_Icon16";
        public const string GroundControlPointKindNoneIcon16 = "GroundControlPointKind_None_Icon16";
        public const string GroundControlPointKindVerificationGroundControlPointIcon16 = "GroundControlPointKind_VerificationGroundControlPoint_Icon16";
        /// <summary>
        /// The wizard's view keys come as opposites: filter and not-filter by back-projection, sync
        /// and not-sync zoom, and show and hide images. Each side is a separate 16 key that must be
        /// named directly.
        /// </summary>
        public const string GroundControlPointWizardFilterByBackProjection16 = "GroundControlPointWizardFilterByBackProjection16";
        public const string GroundControlPointWizardGraphicalViewHidemages16 = "GroundControlPointWizardGraphicalViewHidemages16";
        public const string GroundControlPointWizardGraphicalViewShowImages16 = "GroundControlPointWizardGraphicalViewShowImages16";
        public const string GroundControlPointWizardGraphicalViewShowReprojectedImages16 = "GroundControlPointWizardGraphicalViewShowReprojectedImages16";
        /// <summary>
        /// The large, medium and small image keys use words, not numbers, for the variant, and all
        /// end in 16. Ordinal order puts Large, Medium, Small.
        /// </summary>
        public const string GroundControlPointWizardLargeImages16 = "GroundControlPointWizardLargeImages16";
        public const string GroundControlPointWizardMediumImages16 = "GroundControlPointWizardMediumImages16";
        public const string GroundControlPointWizardNotFilterByBackProjection16 = "GroundControlPointWizardNotFilterByBackProjection16";
        public const string GroundControlPointWizardNotSyncZoomImages16 = "GroundControlPointWizardNotSyncZoomImages16";
        public const string GroundControlPointWizardSmallImages16 = "GroundControlPointWizardSmallImages16";
        /// <summary>
        /// The sort-by-distance and sort-by-image-name keys share the
        /// "GroundControlPointWizardSortBy" prefix, which matches only these two.
        /// </summary>
        public const string GroundControlPointWizardSortByDistanceToPoint16 = "GroundControlPointWizardSortByDistanceToPoint16";
        public const string GroundControlPointWizardSortByImageName16 = "GroundControlPointWizardSortByImageName16";
        public const string GroundControlPointWizardSyncZoomImages16 = "GroundControlPointWizardSyncZoomImages16";
        public const string GroundControlPointWizardToggleImages16 = "GroundControlPointWizardToggleImages16";
        public const string HardDriveIcon16 = "HardDriveIcon16";
        /// <summary>
        /// The help key exists at 16 and 64 with no 32 form.
        /// </summary>
        public const string HelpIcon16 = "HelpIcon16";
        public const string HelpIcon64 = "HelpIcon64";
        /// <summary>
        /// Hide, show and remove point-cloud clip keys have no size suffix. They sit far apart in
        /// the class because ordinal order follows the first word.
        /// </summary>
        public const string HidePointCloudClip = "HidePointCloudClip";
        /// <summary>
        /// The value has an underscore before "Icon" that the identifier lacks, so "HistoryIcon" +
        /// "16" gives a string that no constant holds.
        /// </summary>
        public const string HistoryIcon16 = "History_Icon16";
        public const string HorizontalAlignmentIcon16 = "HorizontalAlignmentIcon16";
        public const string HorizontalAlignmentIcon32 = "HorizontalAlignmentIcon32";
        /// <summary>
        /// The image-group layout keys for full window, quarter window and vertical split have no
        /// "Icon" segment. The setup key between them does have one.
        /// </summary>
        public const string ImageGroupFullWindow16 = "ImageGroupFullWindow16";
        public const string ImageGroupQuarterWindow16 = "ImageGroupQuarterWindow16";
        public const string ImageGroupSetupIcon16 = "ImageGroupSetupIcon16";
        public const string ImageGroupSplitWindowVertical16 = "ImageGroupSplitWindowVertical16";
        /// <summary>
        /// The image-group viewer keys for filtering, point, projected point, select point and
        /// zoom-full all use the "ImageGroupViewer" prefix, so a StartsWith check on it collects
        /// the whole set.
        /// </summary>
        public const string ImageGroupViewerFilterByUsedInComputation16 = "ImageGroupViewerFilterByUsedInComputation16";
        public const string ImageGroupViewerPoint16 = "ImageGroupViewerPoint16";
        public const string ImageGroupViewerProjectedPoint16 = "ImageGroupViewerProjectedPoint16";
        public const string ImageGroupViewerSelectPoint16 = "ImageGroupViewerSelectPoint16";
        /// <summary>
        /// For example, "ImageGroupViewerZoomFullIcon" + "16" gives a string that no constant
        /// holds, because the value has an underscore before the size.
        /// </summary>
        public const string ImageGroupViewerZoomFullIcon16 = "ImageGroupViewerZoomFullIcon_16"; // because of case
        /// <summary>
        /// In this value "White" comes after "Icon", while EyeWhiteIcon16 puts it before. Inserting
        /// "White" at a fixed place in another key does not reliably give an existing value.
        /// </summary>
        public const string ImageIconWhite16 = "ImageIconWhite16";
        public const string ImagePanoramaIconWhite16 = "ImagePanoramaIconWhite16";
        public const string ImagePointsReportIcon16 = "ImagePointsReportIcon16";
        public const string ImageViewerBrightIcon16 = "ImageViewerBrightIcon16";
        /// <summary>
        /// The value says "Image" where the identifier says "Imaging", a wording difference as well
        /// as case, so a search on the identifier text does not find this key.
        /// </summary>
        public const string ImagingProcessingResultIcon16 = "ImageProcessingResultIcon16"; // because of case
        public const string ImportIcon16 = "ImportIcon16";
        public const string ImportIcon32 = "ImportIcon32";
        public const string InfinityIcon16 = "InfinityIcon16";
        /// <summary>
        /// The info key exists at 16 and 9 and shares its name stem with the error, warning and
        /// processed keys that also have a 9 form.
        /// </summary>
        public const string InfoIcon16 = "InfoIcon16";
        public const string InfoIcon9 = "InfoIcon9";
        public const string InspectorIcon16 = "InspectorIcon16";
        public const string InvertColorsIcon16 = "InvertColorsIcon16";
        /// <summary>
        /// The favorite-state keys form four constants, is and is-not at 16 and 32. The add and
        /// remove favorites keys also exist at 16 and 32 under other stems.
        /// </summary>
        public const string IsFavorite16 = "IsFavorite16";
        public const string IsFavorite32 = "IsFavorite32";
        public const string IsNotFavorite16 = "IsNotFavorite16";
        public const string IsNotFavorite32 = "IsNotFavorite32";
        /// <summary>
        /// In the layer-manager keys, "Add" and "Remove" layer sit at the ends of the block because
        /// of ordinal order. The per-layer state keys in between come in opposites.
        /// </summary>
        public const string LayerManagerAddLayerIcon16 = "LayerManagerAddLayerIcon16";
        public const string LayerManagerBrightIcon16 = "LayerManager_Bright_Icon16"; // because of case
        public const string LayerManagerIcon16 = "LayerManagerIcon16";
        public const string LayerManagerLayerExportIcon16 = "LayerManagerLayerExportIcon16";
        /// <summary>
        /// The layer-state opposites are export and not-export, locked and un-locked, off and on,
        /// and plot and not-plot. The freeze key has no opposite in this class, so a toggle on
        /// freeze state has only one image to use.
        /// </summary>
        public const string LayerManagerLayerFreezeIcon16 = "LayerManagerLayerFreezeIcon16";
        public const string LayerManagerLayerLockedIcon16 = "LayerManagerLayerLockedIcon16";
        public const string LayerManagerLayerNotExportIcon16 = "LayerManagerLayerNotExportIcon16";
        public const string LayerManagerLayerNotPlotIcon16 = "LayerManagerLayerNotPlotIcon16";
        public const string LayerManagerLayerOffIcon16 = "LayerManagerLayerOffIcon16";
        public const string LayerManagerLayerOnIcon16 = "LayerManagerLayerOnIcon16";
        public const string LayerManagerLayerPlotIcon16 = "LayerManagerLayerPlotIcon16";
        /// <summary>
        /// The value puts "Icon" before "Off" while the identifier puts "Off" before "Icon", a
        /// change in word order as well as case. The on key on the next line follows the same form.
        /// </summary>
        public const string LayerManagerLayerStatusOffIcon16 = "LayerManagerLayerStatusIconOff16"; // because of case
        public const string LayerManagerLayerStatusOnIcon16 = "LayerManagerLayerStatusIconOn16"; // because of case
        public const string LayerManagerLayerUnLockedIcon16 = "LayerManagerLayerUnLockedIcon16";
        public const string LayerManagerRemoveLayerIcon16 = "LayerManagerRemoveLayerIcon16";
        /// <summary>
        /// This key and BlocksAndLayersIcon16 name the same two words in opposite order but are
        /// different strings. BlockManagerCodeTableIcon16 is a third, unrelated key.
        /// </summary>
        public const string LayersAndBlocksIcon16 = "LayersAndBlocksIcon16";
        public const string LayersIcon16 = "LayersIcon16";
        /// <summary>
        /// This block of Alrinor keys sits between the "Layers" and "Level" keys, outside
        /// alphabetical order, so keys are not guaranteed to be sorted.
        /// </summary>
        public const string AlrinorExchange = "AlrinorExchange";
        /// <summary>
        /// The connected and not-connected keys have no size suffix. The message-state keys after
        /// them (new, read, unread) and the user key carry 16.
        /// </summary>
        public const string AlrinorExchangeConnected = "AlrinorExchangeConnected";
        public const string AlrinorExchangeMessageNew16 = "AlrinorExchangeMessageNew16";
        public const string AlrinorExchangeMessageRead16 = "AlrinorExchangeMessageRead16";
        public const string AlrinorExchangeMessageUnread16 = "AlrinorExchangeMessageUnread16";
        public const string AlrinorExchangeNotConnected = "AlrinorExchangeNotConnected";
        public const string AlrinorExchangeUser16 = "AlrinorExchangeUser16";
        /// <summary>
        /// The next three keys form a 16/32 pair plus a not-connected 16 variant. No
        /// connected-state key exists for this prefix.
        /// </summary>
        public const string AlrinorJetStreamIcon16 = "AlrinorJetStreamIcon16";
        public const string AlrinorJetStreamIcon32 = "AlrinorJetStreamIcon32";
        public const string AlrinorJetStreamNotConnectedIcon16 = "AlrinorJetStreamNotConnectedIcon16";
        /// <summary>
        /// The value belongs to the ProjectNavigator family and says "LevelLines", plural, so it is
        /// distinct from ProjectNavigatorLevelLineIcon16. Neither the identifier text nor that
        /// singular key reaches this image.
        /// </summary>
        public const string LevelLineGroupIcon16 = "ProjectNavigatorLevelLinesIcon16"; // Key name due to strange source file name
        /// <summary>
        /// The link pair here is matched by an Unlink pair further down. The plain link keys use
        /// "Link" and "UnLink" with a capital L, while the cross-section unlink keys use a
        /// lower-case l.
        /// </summary>
        public const string LinkCrossSectionPointsConnectionsIcon16 = "LinkCrossSectionPointsConnectionsIcon16";
        public const string LinkCrossSectionPointsConnectionsIcon32 = "LinkCrossSectionPointsConnectionsIcon32";
        public const string LinkIcon16 = "LinkIcon16";
        /// <summary>
        /// The localization-tool key exists only at 64.
        /// </summary>
        public const string LocalizationToolIcon64 = "LocalizationToolIcon64";
        public const string LogoAsset = "LogoAsset";
        public const string LoopsIcon16 = "LoopsIcon16";
        public const string LoopsIcon32 = "LoopsIcon32";
        /// <summary>
        /// The magnifier keys name small, medium and large sizes in words, all ending in 16. The
        /// plain magnifier value is a prefix of none of them, because "Icon16" follows directly.
        /// </summary>
        public const string MagnifierIcon16 = "MagnifierIcon16";
        public const string MagnifierLargeSizeIcon16 = "MagnifierLargeSizeIcon16";
        public const string MagnifierMediumSizeIcon16 = "MagnifierMediumSizeIcon16";
        public const string MagnifierSmallSizeIcon16 = "MagnifierSmallSizeIcon16";
        public const string MapLocationPin = "MapLocationPin";
        /// <summary>
        /// The media transport keys for beginning, end, fast forward, pause, play, rewind, step
        /// back, step forward and stop are all at 16. MediaDriveIcon16 sits among them only because
        /// of ordinal order.
        /// </summary>
        public const string MediaBeginningIcon16 = "MediaBeginningIcon16";
        public const string MediaDriveIcon16 = "MediaDriveIcon16";
        public const string MediaEndIcon16 = "MediaEndIcon16";
        public const string MediaFastForwardIcon16 = "MediaFastForwardIcon16";
        public const string MediaPauseIcon16 = "MediaPauseIcon16";
        public const string MediaPlayIcon16 = "MediaPlayIcon16";
        public const string MediaRewindIcon16 = "MediaRewindIcon16";
        public const string MediaStepBackIcon16 = "MediaStepBackIcon16";
        public const string MediaStepForwardIcon16 = "MediaStepForwardIcon16";
        public const string MediaStopIcon16 = "MediaStopIcon16";
        /// <summary>
        /// The MVS keys from here, apart from the aerial trajectory key, use the "MvsProcessing"
        /// prefix, while the ribbon MVS keys use "RibbonTabImagingGroupMvsProcessing". The two sets
        /// are separate strings for related actions.
        /// </summary>
        public const string MvsAerialTrajectoryIcon16 = "MvsAerialTrajectoryIcon16";
        public const string MvsProcessingClearResultIcon16 = "MvsProcessingClearResultIcon16";
        public const string MvsProcessingCreateOrthophotoIcon16 = "MvsProcessingCreateOrthophotoIcon16";
        public const string MvsProcessingDenseReconstructionIcon16 = "MvsProcessingDenseReconstructionIcon16";
        /// <summary>
        /// The identifier writes "Dpc" where the value writes "DPC", so the value must be matched
        /// as written for this image to be found.
        /// </summary>
        public const string MvsProcessingFilterDpcIcon16 = "MvsProcessingFilterDPCIcon16"; // because of cases
        public const string MvsProcessingMarkGroundControlPointsIcon16 = "MvsProcessingMarkGroundControlPointsIcon16";
        public const string MvsProcessingOptimizeOrientationIcon16 = "MvsProcessingOptimizeOrientationIcon16";
        public const string MvsProcessingOrientateIcon16 = "MvsProcessingOrientateIcon16";
        public const string MvsProcessingStoreResultIcon16 = "MvsProcessingStoreResultIcon16";
        public const string NavigateBack16 = "NavigateBack16";
        public const string NavigatorIcon16 = "NavigatorIcon16";
        public const string NetworkAdjustmentIcon16 = "NetworkAdjustmentIcon16";
        public const string NetworkDriveIcon16 = "NetworkDriveIcon16";
        /// <summary>
        /// Most New keys from here come as 16/32 pairs with values equal to their identifiers.
        /// Several, such as the coordinate-system, CSCS-model, geoid-model and transformation keys,
        /// exist only at 32.
        /// </summary>
        public const string NewAlignmentIcon16 = "NewAlignmentIcon16";
        public const string NewAlignmentIcon32 = "NewAlignmentIcon32";
        public const string NewArcGisOnlineIcon16 = "NewArcGisOnlineIcon16";
        /// <summary>
        /// The new base-map service keys have no size, like the plain base-map keys. Each is a
        /// separate string from its non-New counterpart.
        /// </summary>
        public const string NewBaseMapWebMapService = "NewBaseMapWebMapService";
        public const string NewBaseMapWebMapTileService = "NewBaseMapWebMapTileService";
        public const string NewComparisonMapIcon16 = "NewComparisonMapIcon16";
        public const string NewComparisonMapIcon32 = "NewComparisonMapIcon32";
        public const string NewContourIcon16 = "NewContourIcon16";
        public const string NewCoordinateSystemIcon32 = "NewCoordinateSystemIcon32";
        public const string NewCrossSectionIcon16 = "NewCrossSectionIcon16";
        public const string NewCrossSectionIcon32 = "NewCrossSectionIcon32";
        public const string NewCscsModelIcon32 = "NewCscsModelIcon32";
        public const string NewCutFillMapContoursIcon16 = "NewCutFillMapContoursIcon16";
        public const string NewCutFillMapContoursIcon32 = "NewCutFillMapContoursIcon32";
        public const string NewCutFillMapIcon16 = "NewCutFillMapIcon16";
        public const string NewCutFillMapIcon32 = "NewCutFillMapIcon32";
        public const string NewGeoidModelIcon32 = "NewGeoidModelIcon32";
        /// <summary>
        /// The New GNSS keys are 16/32 pairs for antenna calibration, antenna, obstruction,
        /// planning and site. Removing "New" from each gives the GNSS antenna-calibration, antenna,
        /// obstruction and planning 16 keys, but no GNSSSiteIcon16 exists.
        /// </summary>
        public const string NewGNSSAntennaCalibrationIcon16 = "NewGNSSAntennaCalibrationIcon16";
        public const string NewGNSSAntennaCalibrationIcon32 = "NewGNSSAntennaCalibrationIcon32";
        public const string NewGNSSAntennaIcon16 = "NewGNSSAntennaIcon16";
        public const string NewGNSSAntennaIcon32 = "NewGNSSAntennaIcon32";
        public const string NewGNSSObstructionIcon16 = "NewGNSSObstructionIcon16";
        public const string NewGNSSObstructionIcon32 = "NewGNSSObstructionIcon32";
        public const string NewGNSSPlanningIcon16 = "NewGNSSPlanningIcon16";
        public const string NewGNSSPlanningIcon32 = "NewGNSSPlanningIcon32";
        public const string NewGNSSSiteIcon16 = "NewGNSSSiteIcon16";
        public const string NewGNSSSiteIcon32 = "NewGNSSSiteIcon32";
        public const string NewIcon16 = "NewIcon16";
        /// <summary>
        /// This key and CreateNewMaterialLayerBrightIcon16 are separate strings, and the plain
        /// material-layer key on the following lines exists at 16 and 32.
        /// </summary>
        public const string NewMaterialLayerBrightIcon16 = "NewMaterialLayerBrightIcon16";
        public const string NewMaterialLayerIcon16 = "NewMaterialLayerIcon16";
        public const string NewMaterialLayerIcon32 = "NewMaterialLayerIcon32";
        public const string NewProjectIcon16 = "NewProjectIcon16";
        public const string NewRoadIcon16 = "NewRoadIcon16";
        public const string NewRoadIcon32 = "NewRoadIcon32";
        public const string NewTransformationIcon32 = "NewTransformationIcon32";
        /// <summary>
        /// This value and WebFeatureService differ only by the "New" prefix. Neither has a size
        /// suffix.
        /// </summary>
        public const string NewWebFeatureService = "NewWebFeatureService";
        public const string NewWebXYZTileServiceIcon16 = "NewWebXYZTileServiceIcon16";
        public const string NoImageIcon16 = "NoImageIcon16";
        /// <summary>
        /// The value is the non-empty word "None", so a lookup for it goes through the same path as
        /// any other image key and does not stand for a null or empty key.
        /// </summary>
        public const string None = "None";
        /// <summary>
        /// The notification-center error and warning keys are separate from ErrorIcon16 and
        /// WarningIcon16.
        /// </summary>
        public const string NotificationCenterErrorIcon16 = "NotificationCenterErrorIcon16";
        public const string NotificationCenterWarningIcon16 = "NotificationCenterWarningIcon16";
        /// <summary>
        /// The object-inspector keys mix 16, 24 and 32. Many tabs have only a 24 form, so code that
        /// assumes every tab key has a 32 partner will find gaps, for example for the loops-results
        /// tab.
        /// </summary>
        public const string ObjectInspectorAdjustmentControlsTabIcon24 = "ObjectInspectorAdjustmentControlsTabIcon24";
        public const string ObjectInspectorAdjustmentControlsTabIcon32 = "ObjectInspectorAdjustmentControlsTabIcon32";
        public const string ObjectInspectorAdjustmentLoopsResultsTabIcon24 = "ObjectInspectorAdjustmentLoopsResultsTabIcon24";
        public const string ObjectInspectorAdjustmentObservationsTabIcon24 = "ObjectInspectorAdjustmentObservationsTabIcon24";
        public const string ObjectInspectorAdjustmentObservationsTabIcon32 = "ObjectInspectorAdjustmentObservationsTabIcon32";
        /// <summary>
        /// The observation-type keys for GNSS, level and TPS are 16 keys whose values differ only
        /// in the type segment.
        /// </summary>
        public const string ObjectInspectorAdjustmentObservationsTypeGNSSIcon16 = "ObjectInspectorAdjustmentObservationsTypeGNSSIcon16";
        public const string ObjectInspectorAdjustmentObservationsTypeLevelIcon16 = "ObjectInspectorAdjustmentObservationsTypeLevelIcon16";
        public const string ObjectInspectorAdjustmentObservationsTypeTPSIcon16 = "ObjectInspectorAdjustmentObservationsTypeTPSIcon16";
        public const string ObjectInspectorAdjustmentPreAnalysisResultsTabIcon24 = "ObjectInspectorAdjustmentPreAnalysisResultsTabIcon24";
        public const string ObjectInspectorAdjustmentResultsTabIcon24 = "ObjectInspectorAdjustmentResultsTabIcon24";
        public const string ObjectInspectorAdjustmentResultsTabIcon32 = "ObjectInspectorAdjustmentResultsTabIcon32";
        public const string ObjectInspectorAdjustmentTabIcon16 = "ObjectInspectorAdjustmentTabIcon16";
        public const string ObjectInspectorAlignmentTabIcon24 = "ObjectInspectorAlignmentTabIcon24";
        public const string ObjectInspectorAreasTabIcon24 = "ObjectInspectorAreasTabIcon24";
        public const string ObjectInspectorAreasTabIcon32 = "ObjectInspectorAreasTabIcon32";
        public const string ObjectInspectorCheckTabIcon24 = "ObjectInspectorCheckTabIcon24";
        /// <summary>
        /// The coding keys for codes and field codes have 24/32 pairs, but free codes exist only at
        /// 24 and the coding tab only at 16.
        /// </summary>
        public const string ObjectInspectorCodingCodesIcon24 = "ObjectInspectorCodingCodesIcon24";
        public const string ObjectInspectorCodingCodesIcon32 = "ObjectInspectorCodingCodesIcon32";
        public const string ObjectInspectorCodingFieldCodesIcon24 = "ObjectInspectorCodingFieldCodesIcon24";
        public const string ObjectInspectorCodingFieldCodesIcon32 = "ObjectInspectorCodingFieldCodesIcon32";
        public const string ObjectInspectorCodingFreeCodesIcon24 = "ObjectInspectorCodingFreeCodesIcon24";
        public const string ObjectInspectorCodingTabIcon16 = "ObjectInspectorCodingTabIcon16";
        public const string ObjectInspectorComparisonMapsTabIcon24 = "ObjectInspectorComparisonMapsTabIcon24";
        public const string ObjectInspectorCrossSectionTabIcon24 = "ObjectInspectorCrossSectionTabIcon24";
        public const string ObjectInspectorCutFillMapsTabIcon24 = "ObjectInspectorCutFillMapsTabIcon24";
        /// <summary>
        /// The drill-down key exists only at 9 and the drill-up key only at 16, so the two
        /// directions of the pair use different sizes.
        /// </summary>
        public const string ObjectInspectorDrillDownIcon9 = "ObjectInspectorDrillDownIcon9";
        public const string ObjectInspectorDrillUpIcon16 = "ObjectInspectorDrillUpIcon16";
        public const string ObjectInspectorFeatureTabIcon16 = "ObjectInspectorFeatureTabIcon16";
        public const string ObjectInspectorForesightTabIcon24 = "ObjectInspectorForesightTabIcon24";
        public const string ObjectInspectorForesightTabIcon32 = "ObjectInspectorForesightTabIcon32";
        public const string ObjectInspectorGNSSProcessingResultsTabIcon32 = "ObjectInspectorGNSSProcessingResultsTabIcon32";
        public const string ObjectInspectorGNSSTabIcon16 = "ObjectInspectorGNSSTabIcon16";
        public const string ObjectInspectorGNSSTabIcon32 = "ObjectInspectorGNSSTabIcon32";
        /// <summary>
        /// The imaging tab keys are mostly 24. Georeferenced images, image groups and images also
        /// have 32 forms, and the imaging tab itself is at 16.
        /// </summary>
        public const string ObjectInspectorImagingAllImagesTabIcon24 = "ObjectInspectorImagingAllImagesTabIcon24";
        public const string ObjectInspectorImagingGeoreferencedImagesTabIcon24 = "ObjectInspectorImagingGeoreferencedImagesTabIcon24";
        public const string ObjectInspectorImagingGeoreferencedImagesTabIcon32 = "ObjectInspectorImagingGeoreferencedImagesTabIcon32";
        public const string ObjectInspectorImagingImageGroupsTabIcon24 = "ObjectInspectorImagingImageGroupsTabIcon24";
        public const string ObjectInspectorImagingImageGroupsTabIcon32 = "ObjectInspectorImagingImageGroupsTabIcon32";
        public const string ObjectInspectorImagingImagesTabIcon24 = "ObjectInspectorImagingImagesTabIcon24";
        public const string ObjectInspectorImagingImagesTabIcon32 = "ObjectInspectorImagingImagesTabIcon32";
        public const string ObjectInspectorImagingLinkedAndUnlinkedImagesTabIcon24 = "ObjectInspectorImagingLinkedAndUnlinkedImagesTabIcon24";
        public const string ObjectInspectorImagingPanoramasTabIcon24 = "ObjectInspectorImagingPanoramasTabIcon24";
        public const string ObjectInspectorImagingResultsTabIcon24 = "ObjectInspectorImagingResultsTabIcon24";
        public const string ObjectInspectorImagingTabIcon16 = "ObjectInspectorImagingTabIcon16";
        public const string ObjectInspectorImagingTPSSetupsImagesTabIcon24 = "ObjectInspectorImagingTPSSetupsImagesTabIcon24";
        public const string ObjectInspectorInfrastructureTabIcon16 = "ObjectInspectorInfrastructureTabIcon16";
        /// <summary>
        /// The level tab exists at 16, 24 and 32, and the level measure-application tab only at 24.
        /// </summary>
        public const string ObjectInspectorLevelMeasureApplicationTabIcon24 = "ObjectInspectorLevelMeasureApplicationTabIcon24";
        public const string ObjectInspectorLevelTabIcon16 = "ObjectInspectorLevelTabIcon16";
        public const string ObjectInspectorLevelTabIcon24 = "ObjectInspectorLevelTabIcon24";
        public const string ObjectInspectorLevelTabIcon32 = "ObjectInspectorLevelTabIcon32";
        public const string ObjectInspectorLineAndAreasTabIcon24 = "ObjectInspectorLineAndAreasTabIcon24";
        public const string ObjectInspectorLinesTabIcon32 = "ObjectInspectorLinesTabIcon32";
        public const string ObjectInspectorMainTabIcon16 = "ObjectInspectorMainTabIcon16";
        public const string ObjectInspectorPointsTabIcon24 = "ObjectInspectorPointsTabIcon24";
        public const string ObjectInspectorPointsTabIcon32 = "ObjectInspectorPointsTabIcon32";
        public const string ObjectInspectorPPPTechnicalPointsTabIcon24 = "ObjectInspectorPPPTechnicalPointsTabIcon24";
        public const string ObjectInspectorProcessingTabIcon16 = "ObjectInspectorProcessingTabIcon16";
        public const string ObjectInspectorRoadTabIcon24 = "ObjectInspectorRoadTabIcon24";
        /// <summary>
        /// The scanning keys include the tab at 16 and 32, scan groups at 32 only, and scans at 24
        /// and 32.
        /// </summary>
        public const string ObjectInspectorScanningTabIcon16 = "ObjectInspectorScanningTabIcon16";
        public const string ObjectInspectorScanningTabIcon32 = "ObjectInspectorScanningTabIcon32";
        public const string ObjectInspectorScanningTabScanGroupsIcon32 = "ObjectInspectorScanningTabScanGroupsIcon32";
        public const string ObjectInspectorScanningTabScansIcon24 = "ObjectInspectorScanningTabScansIcon24";
        public const string ObjectInspectorScanningTabScansIcon32 = "ObjectInspectorScanningTabScansIcon32";
        public const string ObjectInspectorSetupTabIcon32 = "ObjectInspectorSetupTabIcon32";
        public const string ObjectInspectorSOATabIcon24 = "ObjectInspectorSOATabIcon24";
        public const string ObjectInspectorSOATabIcon32 = "ObjectInspectorSOATabIcon32";
        public const string ObjectInspectorStakedPointsTabIcon24 = "ObjectInspectorStakedPointsTabIcon24";
        public const string ObjectInspectorStakeTabIcon24 = "ObjectInspectorStakeTabIcon24";
        public const string ObjectInspectorSurfacesTabIcon24 = "ObjectInspectorSurfacesTabIcon24";
        public const string ObjectInspectorSurfacesTabIcon32 = "ObjectInspectorSurfacesTabIcon32";
        public const string ObjectInspectorSurfaceTabIcon16 = "ObjectInspectorSurfaceTabIcon16";
        /// <summary>
        /// The toolbar keys have no size suffix. Show-details and show-thumbnails differ only in
        /// their last word.
        /// </summary>
        public const string ObjectInspectorToolBarShowDetails = "ObjectInspectorToolBarShowDetails";
        public const string ObjectInspectorToolBarShowThumbnails = "ObjectInspectorToolBarShowThumbnails";
        /// <summary>
        /// The open and close toggle keys are not symmetric: the open value says "Intervals" and
        /// the close value says "Interval". Replacing "Open" with "Close" in this value gives a
        /// string that no constant holds.
        /// </summary>
        public const string ObjectInspectorToolBarToggleIntervalsViewOpen = "ObjectInspectorToolBarToggleIntervalsViewOpen";
        public const string ObjectInspectorToolBarToggleIntervalViewClose = "ObjectInspectorToolBarToggleIntervalViewClose";
        public const string ObjectInspectorToolBarToggleViewClose = "ObjectInspectorToolBarToggleViewClose";
        public const string ObjectInspectorToolBarToggleViewOpen = "ObjectInspectorToolBarToggleViewOpen";
        public const string ObjectInspectorTPSTabIcon16 = "ObjectInspectorTPSTabIcon16";
        public const string ObjectInspectorTPSTabIcon32 = "ObjectInspectorTPSTabIcon32";
        public const string ObjectInspectorTraverseApplicationTabIcon24 = "ObjectInspectorTraverseApplicationTabIcon24";
        public const string ObjectInspectorTraverseApplicationTabIcon32 = "ObjectInspectorTraverseApplicationTabIcon32";
        /// <summary>
        /// This observation tab key has no ObjectInspector prefix, unlike the other 24 tab keys
        /// around it.
        /// </summary>
        public const string ObservationTabIcon24 = "ObservationTabIcon24";
        public const string OpenCodeManager16 = "OpenCodeManager16";
        /// <summary>
        /// The plain flyout key writes "Flyout", while the technical-point key on the next line
        /// writes "FlyOut". A case-sensitive search on one spelling misses the other.
        /// </summary>
        public const string OpenFlyout16 = "OpenFlyout16";
        public const string OpenFlyOutSelectTechnicalPointhIcon16 = "OpenFlyOutSelectTechnicalPointhIcon16";
        /// <summary>
        /// The georeferencing-wizard key is a 16/32 pair. The other Open keys here exist only at
        /// 16, apart from the bright image-group viewer variant.
        /// </summary>
        public const string OpenGeoreferencingWizard16 = "OpenGeoreferencingWizard16";
        public const string OpenGeoreferencingWizard32 = "OpenGeoreferencingWizard32";
        public const string OpenImageGroupViewer16 = "OpenImageGroupViewer16";
        public const string OpenImageGroupViewerBright16 = "OpenImageGroupViewerBright16";
        public const string OpenInstrumentSetupWizard16 = "OpenInstrumentSetupWizard16";
        public const string OpenProperties16 = "OpenProperties16";
        public const string OpenSetsOfAnglesWizard16 = "OpenSetsOfAnglesWizard16";
        public const string OpenTraverseWizard16 = "OpenTraverseWizard16";
        public const string OrthophotoImageIcon16 = "OrthophotoImageIcon16";
        public const string Past16 = "Past16";
        public const string PickIcon16 = "PickIcon16";
        public const string PickPositionsFromTheGraphicalView16 = "PickPositionsFromTheGraphicalView16";
        public const string PinIcon16 = "PinIcon16";
        public const string PLYIcon16 = "PLYIcon16";
        /// <summary>
        /// The point-cloud keys for general, reduce-scans pane, fewer points, more points and
        /// tripod are separate 16 keys with no shared suffix besides the size.
        /// </summary>
        public const string PointCloudGeneralIcon16 = "PointCloudGeneralIcon16";
        public const string PointCloudReduceScansPaneIcon16 = "PointCloudReduceScansPaneIcon16";
        public const string PointCloudWithLessPointsIcon16 = "PointCloudWithLessPointsIcon16";
        public const string PointCloudWithMorePointsIcon16 = "PointCloudWithMorePointsIcon16";
        public const string PointCloudWithTripodIcon16 = "PointCloudWithTripodIcon16";
        public const string PointSizeIcon16 = "PointSizeIcon16";
        public const string PositionFromCameraIcon16 = "PositionFromCameraIcon16";
        public const string PositionFromSelectionIcon16 = "PositionFromSelectionIcon16";
        /// <summary>
        /// The predefined-and-used key stands beside the user-entered used and unused keys further
        /// down, and all three exist only at 16.
        /// </summary>
        public const string PredefinedAndUsedIcon16 = "PredefinedAndUsedIcon16";
        /// <summary>
        /// The window-layout preferences keys are restore at 64 and layout at 32, with no shared
        /// size between them.
        /// </summary>
        public const string PreferencesRestoreWindowLayoutIcon64 = "PreferencesRestoreWindowLayoutIcon64";
        public const string PreferencesWindowLayoutIcon32 = "PreferencesWindowLayoutIcon32";
        public const string PreviewIcon16 = "PreviewIcon16";
        public const string PrintIcon16 = "PrintIcon16";
        public const string PrintPreviewIcon16 = "PrintPreviewIcon16";
        /// <summary>
        /// The processed key exists at 16 and 9.
        /// </summary>
        public const string ProcessedIcon16 = "ProcessedIcon16";
        public const string ProcessedIcon9 = "ProcessedIcon9";
        public const string ProcessGNSSIcon16 = "ProcessGNSSIcon16";
        public const string ProcessGNSSIcon32 = "ProcessGNSSIcon32";
        /// <summary>
        /// The next four keys are a 16/32 pair plus file and folder keys at 16. No project key
        /// exists for this prefix, unlike the other file/folder/project sets in the class.
        /// </summary>
        public const string ProcoreIcon16 = "ProcoreIcon16";
        public const string ProcoreIcon32 = "ProcoreIcon32";
        public const string ProcoreFileIcon16 = "ProcoreFileIcon16";
        public const string ProcoreFolderIcon16 = "ProcoreFolderIcon16";
        public const string ProjectionIcon16 = "ProjectionIcon16";
        /// <summary>
        /// The project-navigator keys are all 16. Many values repeat their identifier, so this
        /// block can be searched by either text, except ScanGroupNodeIcon16 and
        /// LevelLineGroupIcon16, whose values begin with this prefix under other identifiers.
        /// </summary>
        public const string ProjectNavigatorAlignmentsNodeIcon16 = "ProjectNavigatorAlignmentsNodeIcon16";
        public const string ProjectNavigatorArchiveExportedFilesIcon16 = "ProjectNavigatorArchiveExportedFilesIcon16";
        public const string ProjectNavigatorArchiveOpenContainingFolderIcon16 = "ProjectNavigatorArchiveOpenContainingFolderIcon16";
        public const string ProjectNavigatorArchiveOpenReportIcon16 = "ProjectNavigatorArchiveOpenReportIcon16";
        public const string ProjectNavigatorArchiveReportsIcon16 = "ProjectNavigatorArchiveReportsIcon16";
        public const string ProjectNavigatorAreaIcon16 = "ProjectNavigatorAreaIcon16";
        /// <summary>
        /// The comparison-map and cut/fill-map keys both have contour keys with lower and upper
        /// tolerance variants. The comparison-map set adds several reference keys (area, IFC, line,
        /// plane, scan and surface) and plane orientation keys.
        /// </summary>
        public const string ProjectNavigatorComparisonMapAreaReferenceIcon16 = "ProjectNavigatorComparisonMapAreaReferenceIcon16";
        public const string ProjectNavigatorComparisonMapContourIcon16 = "ProjectNavigatorComparisonMapContourIcon16";
        public const string ProjectNavigatorComparisonMapContourLowerToleranceIcon16 = "ProjectNavigatorComparisonMapContourLowerToleranceIcon16";
        public const string ProjectNavigatorComparisonMapContourUpperToleranceIcon16 = "ProjectNavigatorComparisonMapContourUpperToleranceIcon16";
        public const string ProjectNavigatorComparisonMapIcon16 = "ProjectNavigatorComparisonMapIcon16";
        public const string ProjectNavigatorComparisonMapIfcReferenceIcon16 = "ProjectNavigatorComparisonMapIfcReferenceIcon16";
        public const string ProjectNavigatorComparisonMapLineReferenceIcon16 = "ProjectNavigatorComparisonMapLineReferenceIcon16";
        public const string ProjectNavigatorComparisonMapPlaneFreeIcon16 = "ProjectNavigatorComparisonMapPlaneFreeIcon16";
        public const string ProjectNavigatorComparisonMapPlaneHorizontalIcon16 = "ProjectNavigatorComparisonMapPlaneHorizontalIcon16";
        public const string ProjectNavigatorComparisonMapPlaneReferenceIcon16 = "ProjectNavigatorComparisonMapPlaneReferenceIcon16";
        public const string ProjectNavigatorComparisonMapPlaneVerticalIcon16 = "ProjectNavigatorComparisonMapPlaneVerticalIcon16";
        public const string ProjectNavigatorComparisonMapScanReferenceIcon16 = "ProjectNavigatorComparisonMapScanReferenceIcon16";
        public const string ProjectNavigatorComparisonMapSurfaceReferenceIcon16 = "ProjectNavigatorComparisonMapSurfaceReferenceIcon16";
        public const string ProjectNavigatorContourIcon16 = "ProjectNavigatorContourIcon16";
        public const string ProjectNavigatorCutFillMapContourIcon16 = "ProjectNavigatorCutFillMapContourIcon16";
        public const string ProjectNavigatorCutFillMapContourLowerToleranceIcon16 = "ProjectNavigatorCutFillMapContourLowerToleranceIcon16";
        public const string ProjectNavigatorCutFillMapContourUpperToleranceIcon16 = "ProjectNavigatorCutFillMapContourUpperToleranceIcon16";
        public const string ProjectNavigatorCutFillMapIcon16 = "ProjectNavigatorCutFillMapIcon16";
        public const string ProjectNavigatorCutFillMapReferenceIcon16 = "ProjectNavigatorCutFillMapReferenceIcon16";
        /// <summary>
        /// The data-source keys each add a source or format word before "Icon16". A StartsWith
        /// check on "ProjectNavigatorDataSource" matches all of them, including the generic,
        /// unknown and user-entered keys.
        /// </summary>
        public const string ProjectNavigatorDataSourceAsciiIcon16 = "ProjectNavigatorDataSourceAsciiIcon16";
        public const string ProjectNavigatorDataSourceDbxIcon16 = "ProjectNavigatorDataSourceDbxIcon16";
        public const string ProjectNavigatorDataSourceDEMGeoTiffIcon16 = "ProjectNavigatorDataSourceDEMGeoTiffIcon16";
        public const string ProjectNavigatorDataSourceDEMTiffIcon16 = "ProjectNavigatorDataSourceDEMTiffIcon16";
        public const string ProjectNavigatorDataSourceDgnIcon16 = "ProjectNavigatorDataSourceDgnIcon16";
        public const string ProjectNavigatorDataSourceDwgIcon16 = "ProjectNavigatorDataSourceDwgIcon16";
        public const string ProjectNavigatorDataSourceDxfIcon16 = "ProjectNavigatorDataSourceDxfIcon16";
        /// <summary>
        /// This data-source key has no size suffix, unlike the Icon16 keys around it, so appending
        /// or swapping a size on it gives no matching constant.
        /// </summary>
        public const string ProjectNavigatorDataSourceE57Icon = "ProjectNavigatorDataSourceE57Icon";
        public const string ProjectNavigatorDataSourceFlexlineXmlIcon16 = "ProjectNavigatorDataSourceFlexlineXmlIcon16";
        public const string ProjectNavigatorDataSourceGenericIcon16 = "ProjectNavigatorDataSourceGenericIcon16";
        public const string ProjectNavigatorDataSourceGeomosNowIcon16 = "ProjectNavigatorDataSourceGeomosNowIcon16";
        public const string ProjectNavigatorDataSourceGeoTiffIcon16 = "ProjectNavigatorDataSourceGeoTiffIcon16";
        public const string ProjectNavigatorDataSourceHeXmlIcon16 = "ProjectNavigatorDataSourceHeXmlIcon16";
        public const string ProjectNavigatorDataSourceIcon16 = "ProjectNavigatorDataSourceIcon16";
        /// <summary>
        /// This value contains "Icon" twice. A parser that splits at the first "Icon" to find the
        /// name part would cut it at "ProjectNavigatorDataSource".
        /// </summary>
        public const string ProjectNavigatorDataSourceIconFieldIcon16 = "ProjectNavigatorDataSourceIconFieldIcon16";
        public const string ProjectNavigatorDataSourceIfcFileIcon16 = "ProjectNavigatorDataSourceIfcFileIcon16";
        public const string ProjectNavigatorDataSourceIfcXmlFileIcon16 = "ProjectNavigatorDataSourceIfcXmlFileIcon16";
        public const string ProjectNavigatorDataSourceIfcZipFileIcon16 = "ProjectNavigatorDataSourceIfcZipFileIcon16";
        public const string ProjectNavigatorDataSourceImageIcon16 = "ProjectNavigatorDataSourceImageIcon16";
        public const string ProjectNavigatorDataSourceKmlIcon16 = "ProjectNavigatorDataSourceKmlIcon16";
        public const string ProjectNavigatorDataSourceLandXmlIcon16 = "ProjectNavigatorDataSourceLandXmlIcon16";
        public const string ProjectNavigatorDataSourceLasIcon16 = "ProjectNavigatorDataSourceLasIcon16";
        public const string ProjectNavigatorDataSourceLazIcon16 = "ProjectNavigatorDataSourceLazIcon16";
        public const string ProjectNavigatorDataSourceLevelGsiIcon16 = "ProjectNavigatorDataSourceLevelGsiIcon16";
        public const string ProjectNavigatorDataSourceLevelXmlIcon16 = "ProjectNavigatorDataSourceLevelXmlIcon16";
        public const string ProjectNavigatorDataSourceLgoIcon16 = "ProjectNavigatorDataSourceLgoIcon16";
        public const string ProjectNavigatorDataSourceNilimIcon16 = "ProjectNavigatorDataSourceNilimIcon16";
        public const string ProjectNavigatorDataSourcePtgIcon16 = "ProjectNavigatorDataSourcePtgIcon16";
        public const string ProjectNavigatorDataSourcePtsIcon16 = "ProjectNavigatorDataSourcePtsIcon16";
        public const string ProjectNavigatorDataSourcePtxIcon16 = "ProjectNavigatorDataSourcePtxIcon16";
        public const string ProjectNavigatorDataSourceSdbIcon16 = "ProjectNavigatorDataSourceSdbIcon16";
        public const string ProjectNavigatorDataSourceShapeFileIcon16 = "ProjectNavigatorDataSourceShapeFileIcon16";
        public const string ProjectNavigatorDataSourceSkiAsciiIcon16 = "ProjectNavigatorDataSourceSkiAsciiIcon16";
        public const string ProjectNavigatorDataSourceTiffIcon16 = "ProjectNavigatorDataSourceTiffIcon16";
        public const string ProjectNavigatorDataSourceUnknownIcon16 = "ProjectNavigatorDataSourceUnknownIcon16";
        public const string ProjectNavigatorDataSourceUserEnteredIcon16 = "ProjectNavigatorDataSourceUserEnteredIcon16";
        public const string ProjectNavigatorDataSourceVideoIcon16 = "ProjectNavigatorDataSourceVideoIcon16";
        public const string ProjectNavigatorDataSourceXyzIcon16 = "ProjectNavigatorDataSourceXyzIcon16";
        public const string ProjectNavigatorForesightsIcon16 = "ProjectNavigatorForesightsIcon16";
        public const string ProjectNavigatorGNSSChainNodeIcon16 = "ProjectNavigatorGNSSChainNodeIcon16";
        public const string ProjectNavigatorImageCSIcon16 = "ProjectNavigatorImageCSIcon16";
        public const string ProjectNavigatorImageGroupIcon16 = "ProjectNavigatorImageGroupIcon16";
        public const string ProjectNavigatorImageGroupOrientatedIcon16 = "ProjectNavigatorImageGroupOrientatedIcon16";
        public const string ProjectNavigatorImageGroupsIcon16 = "ProjectNavigatorImageGroupsIcon16";
        public const string ProjectNavigatorImageIcon16 = "ProjectNavigatorImageIcon16";
        public const string ProjectNavigatorImageObservationIcon16 = "ProjectNavigatorImageObservationIcon16";
        public const string ProjectNavigatorImagePanoramaIcon16 = "ProjectNavigatorImagePanoramaIcon16";
        public const string ProjectNavigatorImagesIcon16 = "ProjectNavigatorImagesIcon16";
        public const string ProjectNavigatorImageStationsIcon16 = "ProjectNavigatorImageStationsIcon16";
        public const string ProjectNavigatorImageTSIcon16 = "ProjectNavigatorImageTSIcon16";
        public const string ProjectNavigatorInfrastructureNodeIcon16 = "ProjectNavigatorInfrastructureNodeIcon16";
        /// <summary>
        /// The level-line keys come as plain, not-processed and processed 16 keys. The traverse
        /// keys further down follow the same three-way pattern with "Traverse" in place of
        /// "LevelLine".
        /// </summary>
        public const string ProjectNavigatorLevelLineIcon16 = "ProjectNavigatorLevelLineIcon16";
        public const string ProjectNavigatorLevelLineNotProcessedIcon16 = "ProjectNavigatorLevelLineNotProcessedIcon16";
        public const string ProjectNavigatorLevelLineProcessedIcon16 = "ProjectNavigatorLevelLineProcessedIcon16";
        public const string ProjectNavigatorLineAreaIcon16 = "ProjectNavigatorLineAreaIcon16";
        public const string ProjectNavigatorLineIcon16 = "ProjectNavigatorLineIcon16";
        public const string ProjectNavigatorPlaneFreeIcon16 = "ProjectNavigatorPlaneFreeIcon16";
        public const string ProjectNavigatorPlaneHorizontalIcon16 = "ProjectNavigatorPlaneHorizontalIcon16";
        public const string ProjectNavigatorPlaneVerticalIcon16 = "ProjectNavigatorPlaneVerticalIcon16";
        public const string ProjectNavigatorPointIcon16 = "ProjectNavigatorPointIcon16";
        public const string ProjectNavigatorPointsIcon16 = "ProjectNavigatorPointsIcon16";
        public const string ProjectNavigatorPostProcessedGNSSBaselineNodeIcon16 = "ProjectNavigatorPostProcessedGNSSBaselineNodeIcon16";
        /// <summary>
        /// This scan-group key is distinct from the value of ScanGroupNodeIcon16, which inserts
        /// "Node". Both begin with "ProjectNavigatorScanGroup", so a StartsWith check on that text
        /// matches both.
        /// </summary>
        public const string ProjectNavigatorScanGroupIcon16 = "ProjectNavigatorScanGroupIcon16";
        public const string ProjectNavigatorScanNodeIcon16 = "ProjectNavigatorScanNodeIcon16";
        public const string ProjectNavigatorSetsOfAnglesIcon16 = "ProjectNavigatorSetsOfAnglesIcon16";
        /// <summary>
        /// The setup keys come as deleted, plain and orient-to-object variants at 16. The
        /// technical-point point-role keys further down have their own setup keys.
        /// </summary>
        public const string ProjectNavigatorSetupDeletedIcon16 = "ProjectNavigatorSetupDeletedIcon16";
        public const string ProjectNavigatorSetupIcon16 = "ProjectNavigatorSetupIcon16";
        public const string ProjectNavigatorSetupOrientToObjectIcon16 = "ProjectNavigatorSetupOrientToObjectIcon16";
        public const string ProjectNavigatorShapeFileIcon16 = "ProjectNavigatorShapeFileIcon16";
        public const string ProjectNavigatorStakedPointsIcon16 = "ProjectNavigatorStakedPointsIcon16";
        public const string ProjectNavigatorStereoPairIcon16 = "ProjectNavigatorStereoPairIcon16";
        public const string ProjectNavigatorSurfaceIcon16 = "ProjectNavigatorSurfaceIcon16";
        /// <summary>
        /// The technical-point keys use the "ProjectNavigatorTechnicalPointPointRole" prefix, with
        /// "PointRole" after "TechnicalPoint". The deleted and stakeout keys are the exceptions in
        /// this run and lack "PointRole".
        /// </summary>
        public const string ProjectNavigatorTechnicalPointDeletedIcon16 = "ProjectNavigatorTechnicalPointDeletedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedLeastSquareIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedLeastSquareIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedLevelIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedLevelIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedTraverseIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedTraverseIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleAutomaticIcon16 = "ProjectNavigatorTechnicalPointPointRoleAutomaticIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleAveragedIcon16 = "ProjectNavigatorTechnicalPointPointRoleAveragedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleCalculatedIcon16 = "ProjectNavigatorTechnicalPointPointRoleCalculatedIcon16";
        /// <summary>
        /// The fixed-control keys 1D, 2D and 3D carry digits inside the name. The size is the final
        /// 16, so the variant must be read from the text before "Icon".
        /// </summary>
        public const string ProjectNavigatorTechnicalPointPointRoleControlFixed1DIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlFixed1DIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleControlFixed2DIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlFixed2DIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleControlFixed3DIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlFixed3DIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleControlIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlIcon16";
        /// <summary>
        /// The GNSS measured roles combine code, float or phase with PP or RTK. The phase set adds
        /// PPP converged and converging, PPXRTK and XRTK. Each combination is its own 16 key, and
        /// no rule in this class produces them.
        /// </summary>
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredPPIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredRTKIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredPPIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredRTKIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredPostProcessedIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredPostProcessedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredRTKIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPIcon16";
        /// <summary>
        /// The converged and converging values share the text up to "Converg". A
        /// Contains("Converged") check matches only this key, while a Contains("Converg") check
        /// matches both.
        /// </summary>
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergedIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergingIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergingIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPXRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPXRTKIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredRTKIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredXRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredXRTKIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSSetupIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleLevelMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleLevelMeasuredIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleLevelMeasuredReducedIcon16 = "ProjectNavigatorTechnicalPointPointRoleLevelMeasuredReducedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleLevelSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleLevelSetupIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleMeasuredIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleNavigatedIcon16 = "ProjectNavigatorTechnicalPointPointRoleNavigatedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleOffsetIcon16 = "ProjectNavigatorTechnicalPointPointRoleOffsetIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleScannedIcon16 = "ProjectNavigatorTechnicalPointPointRoleScannedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleSetupIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleSPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleSPPIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReducedIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReducedIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorlessIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorlessIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleTPSSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSSetupIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleUnknownIcon16 = "ProjectNavigatorTechnicalPointPointRoleUnknownIcon16";
        public const string ProjectNavigatorTechnicalPointPointRoleUserEnteredIcon16 = "ProjectNavigatorTechnicalPointPointRoleUserEnteredIcon16";
        public const string ProjectNavigatorTechnicalPointStakeoutIcon16 = "ProjectNavigatorTechnicalPointStakeoutIcon16";
        /// <summary>
        /// The tilt-compensated keys cover only the GNSS roles and the measured and navigated
        /// roles. For example, inserting "TiltCompensated" into the scanned point-role key gives a
        /// string that no constant holds.
        /// </summary>
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSCodeMeasuredPPIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSCodeMeasuredPPIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSCodeMeasuredRTKIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSCodeMeasuredRTKIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSFloatMeasuredPPIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSFloatMeasuredPPIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSFloatMeasuredRTKIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSFloatMeasuredRTKIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSMeasuredIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSMeasuredIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSMeasuredPostProcessedIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSMeasuredPostProcessedIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSMeasuredRTKIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSMeasuredRTKIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergedIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergedIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergingIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPPConvergingIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPXRTKIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredPPXRTKIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredRTKIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredRTKIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredXRTKIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleGNSSPhaseMeasuredXRTKIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleMeasuredIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleMeasuredIcon16";
        public const string ProjectNavigatorTiltCompensatedTechnicalPointPointRoleNavigatedIcon16 = "ProjectNavigatorTiltCompensatedTechnicalPointPointRoleNavigatedIcon16";
        /// <summary>
        /// These keys write "Tps" in mixed case, while the point-role keys above write "TPS". The
        /// measurement keys add setup-observation variants with and without a reflector.
        /// </summary>
        public const string ProjectNavigatorTpsMeasurementIcon16 = "ProjectNavigatorTpsMeasurementIcon16";
        public const string ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementIcon16 = "ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementIcon16";
        public const string ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementNoReflectorIcon16 = "ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementNoReflectorIcon16";
        public const string ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementReflectorIcon16 = "ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementReflectorIcon16";
        public const string ProjectNavigatorTransformationSetIcon16 = "ProjectNavigatorTransformationSetIcon16";
        public const string ProjectNavigatorTraverseIcon16 = "ProjectNavigatorTraverseIcon16";
        public const string ProjectNavigatorTraverseNotProcessedIcon16 = "ProjectNavigatorTraverseNotProcessedIcon16";
        public const string ProjectNavigatorTraverseProcessedIcon16 = "ProjectNavigatorTraverseProcessedIcon16";
        /// <summary>
        /// This integration has a disabled 16 key plus a 16/32 pair. The disabled value inserts
        /// "Disabled" before "Icon", so the plain 16 value is not a prefix of it.
        /// </summary>
        public const string ProjectWiseDisabledIcon16 = "ProjectWiseDisabledIcon16";
        public const string ProjectWiseIcon16 = "ProjectWiseIcon16";
        public const string ProjectWiseIcon32 = "ProjectWiseIcon32";
        /// <summary>
        /// The property keys are attach coordinate system, block, export to global and label, all
        /// at 16. PropertyGridIcon16 uses the singular "Property" and sorts after them.
        /// </summary>
        public const string PropertiesAttachCoordinateSystemIcon16 = "PropertiesAttachCoordinateSystemIcon16";
        public const string PropertiesBlockIcon16 = "PropertiesBlockIcon16";
        public const string PropertiesExportToGlobalIcon16 = "PropertiesExportToGlobalIcon16";
        public const string PropertiesLabelIcon16 = "PropertiesLabelIcon16";
        public const string PropertyGridIcon16 = "PropertyGridIcon16";
        /// <summary>
        /// Each quick-access key has a partner that appends "Highlight", for example
        /// "QuickAccessUndo" + "Highlight" giving "QuickAccessUndoHighlight". Every pair in this
        /// block follows that rule, and none has a size suffix.
        /// </summary>
        public const string QuickAccessAuditLog = "QuickAccessAuditLog";
        public const string QuickAccessAuditLogHighlight = "QuickAccessAuditLogHighlight";
        public const string QuickAccessCodeManager = "QuickAccessCodeManager";
        public const string QuickAccessCodeManagerHighlight = "QuickAccessCodeManagerHighlight";
        public const string QuickAccessCoordinateSystem = "QuickAccessCoordinateSystem";
        public const string QuickAccessCoordinateSystemHighlight = "QuickAccessCoordinateSystemHighlight";
        public const string QuickAccessDelete = "QuickAccessDelete";
        public const string QuickAccessDeleteHighlight = "QuickAccessDeleteHighlight";
        public const string QuickAccessGNSSManager = "QuickAccessGNSSManager";
        public const string QuickAccessGNSSManagerHighlight = "QuickAccessGNSSManagerHighlight";
        public const string QuickAccessRedo = "QuickAccessRedo";
        public const string QuickAccessRedoHighlight = "QuickAccessRedoHighlight";
        public const string QuickAccessReload = "QuickAccessReload";
        public const string QuickAccessReloadHighlight = "QuickAccessReloadHighlight";
        public const string QuickAccessUndo = "QuickAccessUndo";
        public const string QuickAccessUndoHighlight = "QuickAccessUndoHighlight";
        public const string RecentIcon16 = "RecentIcon16";
        /// <summary>
        /// The red-flag key has no "Icon" segment. GreenCheck16 follows the same shape, and both
        /// exist only at 16.
        /// </summary>
        public const string RedFlag16 = "RedFlag16";
        public const string RedoIcon16 = "RedoIcon16";
        /// <summary>
        /// Refresh and reload are separate 16 keys. The quick-access reload keys and the
        /// report-view refresh pair are further strings for similar actions.
        /// </summary>
        public const string RefreshIcon16 = "RefreshIcon16";
        public const string ReloadIcon16 = "ReloadIcon16";
        /// <summary>
        /// The remove keys are the bright variant, the plain key, the add-to and remove-from
        /// favorites keys, and the ribbon remove pair. None is derived from another, and each is
        /// requested by its own constant.
        /// </summary>
        public const string RemoveBrightIcon16 = "RemoveBrightIcon16";
        public const string RemoveFromFavorites16 = "RemoveFromFavorites16";
        public const string RemoveFromFavorites32 = "RemoveFromFavorites32";
        public const string RemoveIcon16 = "RemoveIcon16";
        public const string RemovePointCloudClip = "RemovePointCloudClip";
        public const string RemoveVerticesIcon16 = "RemoveVerticesIcon16";
        public const string RemoveVerticesIcon32 = "RemoveVerticesIcon32";
        /// <summary>
        /// Rename images come from three keys: this one, the bright variant and the ribbon
        /// feature-tools 16/32 pair. All are separate strings.
        /// </summary>
        public const string RenameTool16 = "RenameTool16";
        public const string RenameToolBrightIcon16 = "RenameToolBrightIcon16";
        public const string ReportGNSSProcessingResult16 = "ReportGNSSProcessingResult16";
        public const string ReportGNSSProcessingResult32 = "ReportGNSSProcessingResult32";
        public const string ReportIcon16 = "ReportIcon16";
        /// <summary>
        /// The report-view keys are 16/32 pairs for opening in a browser, printing and refreshing.
        /// PrintIcon16 and RefreshIcon16 are different values.
        /// </summary>
        public const string ReportViewOpenInBrowserIcon16 = "ReportViewOpenInBrowserIcon16";
        public const string ReportViewOpenInBrowserIcon32 = "ReportViewOpenInBrowserIcon32";
        public const string ReportViewPrintIcon16 = "ReportViewPrintIcon16";
        public const string ReportViewPrintIcon32 = "ReportViewPrintIcon32";
        public const string ReportViewRefreshIcon16 = "ReportViewRefreshIcon16";
        public const string ReportViewRefreshIcon32 = "ReportViewRefreshIcon32";
        /// <summary>
        /// The reset keys for GNSS mode and GNSS windows are 16/32 pairs without "Icon", while the
        /// reset-report-header pair does use "Icon".
        /// </summary>
        public const string ResetGNSSMode16 = "ResetGNSSMode16";
        public const string ResetGNSSMode32 = "ResetGNSSMode32";
        public const string ResetGNSSWindows16 = "ResetGNSSWindows16";
        public const string ResetGNSSWindows32 = "ResetGNSSWindows32";
        public const string ResetReportHeaderIcon16 = "ResetReportHeaderIcon16";
        public const string ResetReportHeaderIcon32 = "ResetReportHeaderIcon32";
        public const string RibbonDialogLauncherAsset = "RibbonDialogLauncherAsset"; // Used by the Ribbon itself to show dialog. Properties name are unknown.
        /// <summary>
        /// The feature-tools rename pair is distinct from the tools group keys in the Features tab
        /// further down, which use "RibbonTabFeaturesGroupToolsIcon".
        /// </summary>
        public const string RibbonFeatureToolsRenameTool16 = "RibbonFeatureToolsRenameTool16";
        public const string RibbonFeatureToolsRenameTool32 = "RibbonFeatureToolsRenameTool32";
        public const string RibbonRemoveIcon16 = "RibbonRemoveIcon16";
        public const string RibbonRemoveIcon32 = "RibbonRemoveIcon32";
        public const string RibbonSaveIcon16 = "RibbonSaveIcon16";
        public const string RibbonSaveIcon32 = "RibbonSaveIcon32";
        /// <summary>
        /// Many RibbonTab values follow a pattern of tab, group, optional button, then size.
        /// Group-level keys, such as the adjustment group key below, usually exist only at 32. The
        /// lines marked inline are exceptions, so build no key from the pattern.
        /// </summary>
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonComputeLoopsIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonComputeLoopsIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonComputeLoopsIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonComputeLoopsIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonFreeRunIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonFreeRunIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonFreeRunIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonFreeRunIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonPreAnalysisIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonPreAnalysisIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonPreAnalysisIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonPreAnalysisIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonRun1DAdjustmentIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonRun1DAdjustmentIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonRun1DAdjustmentIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonRun1DAdjustmentIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonRun2DAdjustmentIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonRun2DAdjustmentIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonRun2DAdjustmentIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonRun2DAdjustmentIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonRun3DAdjustmentIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonRun3DAdjustmentIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonRun3DAdjustmentIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonRun3DAdjustmentIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonSaveAdjustmentResultIcon16 = "RibbonTabAdjustmentsGroupAdjustmentButtonSaveAdjustmentResultIcon16";
        public const string RibbonTabAdjustmentsGroupAdjustmentButtonSaveAdjustmentResultIcon32 = "RibbonTabAdjustmentsGroupAdjustmentButtonSaveAdjustmentResultIcon32";
        public const string RibbonTabAdjustmentsGroupAdjustmentIcon32 = "RibbonTabAdjustmentsGroupAdjustmentIcon32";
        public const string RibbonTabAdjustmentsGroupReportsIcon32 = "RibbonTabAdjustmentsGroupReportsIcon32";
        /// <summary>
        /// The settings buttons have 16/32 pairs for advanced terrestrial, coordinate system,
        /// general and test criteria. The GNSS, level and TPS buttons exist only at 16.
        /// </summary>
        public const string RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon32";
        public const string RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon32";
        public const string RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon32";
        public const string RibbonTabAdjustmentsGroupSettingsButtonGNSSIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonGNSSIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsButtonLevelIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonLevelIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon32";
        public const string RibbonTabAdjustmentsGroupSettingsButtonTPSIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonTPSIcon16";
        public const string RibbonTabAdjustmentsGroupSettingsIcon32 = "RibbonTabAdjustmentsGroupSettingsIcon32";
        /// <summary>
        /// The loop and pre-analysis tool keys have 1D, 2D and 3D variants at 16 and 32. The digit
        /// before "D" is name text, so parsing every digit of a value gives strings like "116".
        /// </summary>
        public const string RibbonTabAdjustmentsGroupToolsButtonRun1DLoopsIcon16 = "RibbonTabAdjustmentsGroupToolsButtonRun1DLoopsIcon16";
        public const string RibbonTabAdjustmentsGroupToolsButtonRun1DLoopsIcon32 = "RibbonTabAdjustmentsGroupToolsButtonRun1DLoopsIcon32";
        public const string RibbonTabAdjustmentsGroupToolsButtonRun2DLoopsIcon16 = "RibbonTabAdjustmentsGroupToolsButtonRun2DLoopsIcon16";
        public const string RibbonTabAdjustmentsGroupToolsButtonRun2DLoopsIcon32 = "RibbonTabAdjustmentsGroupToolsButtonRun2DLoopsIcon32";
        public const string RibbonTabAdjustmentsGroupToolsButtonRun3DLoopsIcon16 = "RibbonTabAdjustmentsGroupToolsButtonRun3DLoopsIcon16";
        public const string RibbonTabAdjustmentsGroupToolsButtonRun3DLoopsIcon32 = "RibbonTabAdjustmentsGroupToolsButtonRun3DLoopsIcon32";
        public const string RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis1DIcon16 = "RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis1DIcon16";
        public const string RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis1DIcon32 = "RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis1DIcon32";
        public const string RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis2DIcon16 = "RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis2DIcon16";
        public const string RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis2DIcon32 = "RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis2DIcon32";
        public const string RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis3DIcon16 = "RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis3DIcon16";
        public const string RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis3DIcon32 = "RibbonTabAdjustmentsGroupToolsButtonRunPreAnalysis3DIcon32";
        /// <summary>
        /// The CAD copy keys in the Features tab correspond to the context-menu copy keys earlier
        /// but are different values. Only copy settings and copy to library also have a 32 form
        /// here.
        /// </summary>
        public const string RibbonTabFeaturesGroupCadCopyAllFromLayerToLibrary16 = "RibbonTabFeaturesGroupCadCopyAllFromLayerToLibrary16";
        public const string RibbonTabFeaturesGroupCadCopyAllPointsFromLayerToLibrary16 = "RibbonTabFeaturesGroupCadCopyAllPointsFromLayerToLibrary16";
        public const string RibbonTabFeaturesGroupCadCopyPointsToLibrary16 = "RibbonTabFeaturesGroupCadCopyPointsToLibrary16";
        public const string RibbonTabFeaturesGroupCadCopySettings16 = "RibbonTabFeaturesGroupCadCopySettings16";
        public const string RibbonTabFeaturesGroupCadCopySettings32 = "RibbonTabFeaturesGroupCadCopySettings32";
        public const string RibbonTabFeaturesGroupCadCopyToAlignmentLibrary16 = "RibbonTabFeaturesGroupCadCopyToAlignmentLibrary16";
        public const string RibbonTabFeaturesGroupCadCopyToLibrary16 = "RibbonTabFeaturesGroupCadCopyToLibrary16";
        public const string RibbonTabFeaturesGroupCadCopyToLibrary32 = "RibbonTabFeaturesGroupCadCopyToLibrary32";
        public const string RibbonTabFeaturesGroupCadCopyToRoadLibrary16 = "RibbonTabFeaturesGroupCadCopyToRoadLibrary16";
        public const string RibbonTabFeaturesGroupCadIcon32 = "RibbonTabFeaturesGroupCadIcon32";
        public const string RibbonTabFeaturesGroupEditButtonDeleteIcon16 = "RibbonTabFeaturesGroupEditButtonDeleteIcon16";
        public const string RibbonTabFeaturesGroupEditButtonDeleteIcon32 = "RibbonTabFeaturesGroupEditButtonDeleteIcon32";
        public const string RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon16 = "RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon16";
        public const string RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon32 = "RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon32";
        public const string RibbonTabFeaturesGroupEditButtonRemoveIcon16 = "RibbonTabFeaturesGroupEditButtonRemoveIcon16";
        public const string RibbonTabFeaturesGroupEditButtonRemoveIcon32 = "RibbonTabFeaturesGroupEditButtonRemoveIcon32";
        public const string RibbonTabFeaturesGroupEditIcon32 = "RibbonTabFeaturesGroupEditIcon32";
        public const string RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon16 = "RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon16";
        public const string RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon32 = "RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon32";
        public const string RibbonTabFeaturesGroupPointLineAreaIcon32 = "RibbonTabFeaturesGroupSurfaceIcon32"; // icon name does not match group name.
        public const string RibbonTabFeaturesGroupToolsIcon16 = "RibbonTabFeaturesGroupToolsIcon16";
        public const string RibbonTabFeaturesGroupToolsIcon32 = "RibbonTabFeaturesGroupToolsIcon32";
        /// <summary>
        /// The base-map group key uses no underscores, while the toggle key on the next line does.
        /// The two values cannot be built from one shared stem.
        /// </summary>
        public const string RibbonTabHomeGroupBaseMapIcon16 = "RibbonTabHomeGroupBaseMapIcon16";
        /// <summary>
        /// For example, "RibbonTabHomeGroupBaseMap" + "ToggleBaseMap" + "Icon32" gives a string
        /// that no constant holds, because the value separates those parts with underscores.
        /// </summary>
        public const string RibbonTabHomeGroupBaseMapToggleBaseMapIcon32 = "RibbonTabHomeGroupBaseMap_ToggleBaseMap_Icon32"; // because of case
        public const string RibbonTabHomeGroupCogoButtonIntersectIcon16 = "RibbonTabHomeGroupCogoButtonIntersectIcon16";
        public const string RibbonTabHomeGroupCogoButtonIntersectIcon32 = "RibbonTabHomeGroupCogoButtonIntersectIcon32";
        public const string RibbonTabHomeGroupCogoButtonMeasurePointToPointIcon16 = "RibbonTabHomeGroupCogoButtonMeasurePointToPointIcon16";
        public const string RibbonTabHomeGroupCogoIcon32 = "RibbonTabHomeGroupCogoIcon32";
        public const string RibbonTabHomeGroupCogoMeasurePointToPointIcon32 = "RibbonTabHomeGroupCogoButtonMeasurePointToPointIco32"; // because of case
        /// <summary>
        /// The value inserts "Project" that the identifier lacks. It shares the text
        /// "RibbonTabHomeGroupProjectCoordinates" with the compute-button pair further down, so a
        /// StartsWith on that text matches all three.
        /// </summary>
        public const string RibbonTabHomeGroupCoordinatesIcon32 = "RibbonTabHomeGroupProjectCoordinatesIcon32";
        public const string RibbonTabHomeGroupDataButtonExportIcon16 = "RibbonTabHomeGroupDataButtonExportIcon16";
        public const string RibbonTabHomeGroupDataButtonExportIcon32 = "RibbonTabHomeGroupDataButtonExportIcon32";
        public const string RibbonTabHomeGroupDataButtonGoogleEarthIcon16 = "RibbonTabHomeGroupDataButtonGoogleEarthIcon16";
        public const string RibbonTabHomeGroupDataButtonGoogleEarthIcon32 = "RibbonTabHomeGroupDataButtonGoogleEarthIcon32";
        public const string RibbonTabHomeGroupDataButtonImportIcon16 = "RibbonTabHomeGroupDataButtonImportIcon16";
        public const string RibbonTabHomeGroupDataButtonImportIcon32 = "RibbonTabHomeGroupDataButtonImportIcon32";
        /// <summary>
        /// The report keys for GNSS and TPS observations exist only at 16, while the general
        /// reports key has 16 and 32.
        /// </summary>
        public const string RibbonTabHomeGroupDataButtonReportsGNSSObservationsIcon16 = "RibbonTabHomeGroupDataButtonReportsGNSSObservationsIcon16";
        public const string RibbonTabHomeGroupDataButtonReportsIcon16 = "RibbonTabHomeGroupDataButtonReportsIcon16";
        public const string RibbonTabHomeGroupDataButtonReportsIcon32 = "RibbonTabHomeGroupDataButtonReportsIcon32";
        public const string RibbonTabHomeGroupDataButtonReportsTPSObservationsIcon16 = "RibbonTabHomeGroupDataButtonReportsTPSObservationsIcon16";
        public const string RibbonTabHomeGroupDataIcon32 = "RibbonTabHomeGroupDataIcon32";
        /// <summary>
        /// The Home edit keys mix forms. Add-to-end, add-to-start, the continue keys and delete
        /// have a "Button" segment, while convert, join, remove-point, reverse and split keys go
        /// straight from "Edit" to the action.
        /// </summary>
        public const string RibbonTabHomeGroupEditButtonAddToEndIcon16 = "RibbonTabHomeGroupEditButtonAddToEndIcon16";
        public const string RibbonTabHomeGroupEditButtonAddToStartIcon16 = "RibbonTabHomeGroupEditButtonAddToStartIcon16";
        public const string RibbonTabHomeGroupEditButtonContinueArcIcon16 = "RibbonTabHomeGroupEditButtonContinueArcIcon16";
        public const string RibbonTabHomeGroupEditButtonContinueLineIcon16 = "RibbonTabHomeGroupEditButtonContinueLineIcon16";
        public const string RibbonTabHomeGroupEditButtonContinueSplineIcon16 = "RibbonTabHomeGroupEditButtonContinueSplineIcon16";
        public const string RibbonTabHomeGroupEditButtonDeleteIcon16 = "RibbonTabHomeGroupEditButtonDeleteIcon16";
        public const string RibbonTabHomeGroupEditButtonDeleteIcon32 = "RibbonTabHomeGroupEditButtonDeleteIcon32";
        public const string RibbonTabHomeGroupEditConvertToLineIcon16 = "RibbonTabHomeGroupEditConvertToLineIcon16";
        public const string RibbonTabHomeGroupEditConvertToSplineIcon16 = "RibbonTabHomeGroupEditConvertToSplineIcon16";
        public const string RibbonTabHomeGroupEditIcon32 = "RibbonTabHomeGroupEditIcon32";
        public const string RibbonTabHomeGroupEditJoinFeatureIcon16 = "RibbonTabHomeGroupEditJoinFeatureIcon16";
        public const string RibbonTabHomeGroupEditRemovePointIcon16 = "RibbonTabHomeGroupEditRemovePointIcon16";
        public const string RibbonTabHomeGroupEditReverseLineIcon16 = "RibbonTabHomeGroupEditReverseLineIcon16";
        public const string RibbonTabHomeGroupEditSplitFeatureIcon16 = "RibbonTabHomeGroupEditSplitFeatureIcon16";
        /// <summary>
        /// This value does not start with "RibbonTab" at all, so filtering values by that prefix
        /// misses this pair even though the identifiers carry it.
        /// </summary>
        public const string RibbonTabHomeGroupImagesClipBaseMapIcon16 = "ClipBaseMapIcon16"; // because of case
        public const string RibbonTabHomeGroupImagesClipBaseMapIcon32 = "ClipBaseMapIcon32"; // because of case
        public const string RibbonTabHomeGroupLayersButtonLayerManagerIcon16 = "RibbonTabHomeGroupLayersButtonLayerManagerIcon16";
        public const string RibbonTabHomeGroupLayersButtonLayerManagerIcon32 = "RibbonTabHomeGroupLayersButtonLayerManagerIcon32";
        public const string RibbonTabHomeGroupLayersIcon32 = "RibbonTabHomeGroupLayersIcon32";
        /// <summary>
        /// The Home group's New buttons are 16/32 pairs for arc, area, line, observation, point,
        /// spline and station, and each value equals its identifier.
        /// </summary>
        public const string RibbonTabHomeGroupNewButtonArcIcon16 = "RibbonTabHomeGroupNewButtonArcIcon16";
        public const string RibbonTabHomeGroupNewButtonArcIcon32 = "RibbonTabHomeGroupNewButtonArcIcon32";
        public const string RibbonTabHomeGroupNewButtonAreaIcon16 = "RibbonTabHomeGroupNewButtonAreaIcon16";
        public const string RibbonTabHomeGroupNewButtonAreaIcon32 = "RibbonTabHomeGroupNewButtonAreaIcon32";
        public const string RibbonTabHomeGroupNewButtonLineIcon16 = "RibbonTabHomeGroupNewButtonLineIcon16";
        public const string RibbonTabHomeGroupNewButtonLineIcon32 = "RibbonTabHomeGroupNewButtonLineIcon32";
        public const string RibbonTabHomeGroupNewButtonObservationIcon16 = "RibbonTabHomeGroupNewButtonObservationIcon16";
        public const string RibbonTabHomeGroupNewButtonObservationIcon32 = "RibbonTabHomeGroupNewButtonObservationIcon32";
        public const string RibbonTabHomeGroupNewButtonPointIcon16 = "RibbonTabHomeGroupNewButtonPointIcon16";
        public const string RibbonTabHomeGroupNewButtonPointIcon32 = "RibbonTabHomeGroupNewButtonPointIcon32";
        public const string RibbonTabHomeGroupNewButtonSplineIcon16 = "RibbonTabHomeGroupNewButtonSplineIcon16";
        public const string RibbonTabHomeGroupNewButtonSplineIcon32 = "RibbonTabHomeGroupNewButtonSplineIcon32";
        public const string RibbonTabHomeGroupNewButtonStationIcon16 = "RibbonTabHomeGroupNewButtonStationIcon16";
        public const string RibbonTabHomeGroupNewButtonStationIcon32 = "RibbonTabHomeGroupNewButtonStationIcon32";
        public const string RibbonTabHomeGroupNewIcon32 = "RibbonTabHomeGroupNewIcon32";
        public const string RibbonTabHomeGroupProjectCoordinatesButtonComputeIcon16 = "RibbonTabHomeGroupProjectCoordinatesButtonComputeIcon16";
        public const string RibbonTabHomeGroupProjectCoordinatesButtonComputeIcon32 = "RibbonTabHomeGroupProjectCoordinatesButtonComputeIcon32";
        /// <summary>
        /// The Imaging tab's image-group buttons are 16/32 pairs for add to group, new group, new
        /// photo point and remove from group.
        /// </summary>
        public const string RibbonTabImagingGroupImageGroupsButtonAddToImageGroupIcon16 = "RibbonTabImagingGroupImageGroupsButtonAddToImageGroupIcon16";
        public const string RibbonTabImagingGroupImageGroupsButtonAddToImageGroupIcon32 = "RibbonTabImagingGroupImageGroupsButtonAddToImageGroupIcon32";
        public const string RibbonTabImagingGroupImageGroupsButtonNewImageGroupIcon16 = "RibbonTabImagingGroupImageGroupsButtonNewImageGroupIcon16";
        public const string RibbonTabImagingGroupImageGroupsButtonNewImageGroupIcon32 = "RibbonTabImagingGroupImageGroupsButtonNewImageGroupIcon32";
        public const string RibbonTabImagingGroupImageGroupsButtonNewPhotoPointIcon16 = "RibbonTabImagingGroupImageGroupsButtonNewPhotoPointIcon16";
        public const string RibbonTabImagingGroupImageGroupsButtonNewPhotoPointIcon32 = "RibbonTabImagingGroupImageGroupsButtonNewPhotoPointIcon32";
        public const string RibbonTabImagingGroupImageGroupsButtonRemoveFromImageGroupIcon16 = "RibbonTabImagingGroupImageGroupsButtonRemoveFromImageGroupIcon16";
        public const string RibbonTabImagingGroupImageGroupsButtonRemoveFromImageGroupIcon32 = "RibbonTabImagingGroupImageGroupsButtonRemoveFromImageGroupIcon32";
        /// <summary>
        /// Link and unlink image are 16/32 pairs that write "UnLink" with a capital L in both
        /// identifier and value.
        /// </summary>
        public const string RibbonTabImagingGroupImagesButtonLinkImageIcon16 = "RibbonTabImagingGroupImagesButtonLinkImageIcon16";
        public const string RibbonTabImagingGroupImagesButtonLinkImageIcon32 = "RibbonTabImagingGroupImagesButtonLinkImageIcon32";
        public const string RibbonTabImagingGroupImagesButtonUnLinkImageIcon16 = "RibbonTabImagingGroupImagesButtonUnLinkImageIcon16";
        public const string RibbonTabImagingGroupImagesButtonUnLinkImageIcon32 = "RibbonTabImagingGroupImagesButtonUnLinkImageIcon32";
        public const string RibbonTabImagingGroupImagesIcon32 = "RibbonTabImagingGroupImagesIcon32";
        public const string RibbonTabImagingGroupMvsProcessingButtonAddControlPointsIcon16 = "RibbonTabImagingGroupMvsProcessingButtonAddControlPointsIcon16";
        /// <summary>
        /// The value contains a "Mark" segment that the identifier lacks, so the difference is more
        /// than case. The 16 key above has no such segment, so the two sizes cannot be reached by
        /// swapping the suffix.
        /// </summary>
        public const string RibbonTabImagingGroupMvsProcessingButtonAddControlPointsIcon32 = "RibbonTabImagingGroupMvsProcessingButtonMarkAddControlPointsIcon32"; // because of case
        public const string RibbonTabImagingGroupMvsProcessingButtonDensePointCloudIcon16 = "RibbonTabImagingGroupMvsProcessingButtonDensePointCloudIcon16";
        public const string RibbonTabImagingGroupMvsProcessingButtonDensePointCloudIcon32 = "RibbonTabImagingGroupMvsProcessingButtonDensePointCloudIcon32";
        /// <summary>
        /// The MVS processing buttons are 16/32 pairs for dense point cloud, DSM orthophoto,
        /// optimise, orientate, remove and store. The reports key also has both sizes, while the
        /// MVS settings and group keys exist only at 32.
        /// </summary>
        public const string RibbonTabImagingGroupMvsProcessingButtonDSMOrthophotoIcon16 = "RibbonTabImagingGroupMvsProcessingButtonDSMOrthophotoIcon16";
        public const string RibbonTabImagingGroupMvsProcessingButtonDSMOrthophotoIcon32 = "RibbonTabImagingGroupMvsProcessingButtonDSMOrthophotoIcon32";
        public const string RibbonTabImagingGroupMvsProcessingButtonOptimiseIcon16 = "RibbonTabImagingGroupMvsProcessingButtonOptimiseIcon16";
        public const string RibbonTabImagingGroupMvsProcessingButtonOptimiseIcon32 = "RibbonTabImagingGroupMvsProcessingButtonOptimiseIcon32";
        public const string RibbonTabImagingGroupMvsProcessingButtonOrientateIcon16 = "RibbonTabImagingGroupMvsProcessingButtonOrientateIcon16";
        public const string RibbonTabImagingGroupMvsProcessingButtonOrientateIcon32 = "RibbonTabImagingGroupMvsProcessingButtonOrientateIcon32";
        public const string RibbonTabImagingGroupMvsProcessingButtonRemoveIcon16 = "RibbonTabImagingGroupMvsProcessingButtonRemoveIcon16";
        public const string RibbonTabImagingGroupMvsProcessingButtonRemoveIcon32 = "RibbonTabImagingGroupMvsProcessingButtonRemoveIcon32";
        public const string RibbonTabImagingGroupMvsProcessingButtonStoreIcon16 = "RibbonTabImagingGroupMvsProcessingButtonStoreIcon16";
        public const string RibbonTabImagingGroupMvsProcessingButtonStoreIcon32 = "RibbonTabImagingGroupMvsProcessingButtonStoreIcon32";
        public const string RibbonTabImagingGroupMvsProcessingIcon32 = "RibbonTabImagingGroupMvsProcessingIcon32";
        public const string RibbonTabImagingGroupMvsProcessingReportsIcon16 = "RibbonTabImagingGroupMvsProcessingReportsIcon16";
        public const string RibbonTabImagingGroupMvsProcessingReportsIcon32 = "RibbonTabImagingGroupMvsProcessingReportsIcon32";
        public const string RibbonTabImagingGroupMvsProcessingSettingsIcon32 = "RibbonTabImagingGroupMvsProcessingSettingsIcon32";
        public const string RibbonTabImagingGroupSettingsButtonSettingsIcon16 = "RibbonTabImagingGroupSettingsButtonSettingsIcon16";
        public const string RibbonTabImagingGroupSettingsButtonSettingsIcon32 = "RibbonTabImagingGroupSettingsButtonSettingsIcon32";
        public const string RibbonTabImagingGroupViewIcon32 = "RibbonTabImagingGroupViewIcon32";
        /// <summary>
        /// This Infrastructure tab key exists only at 32, and the class declares no button keys
        /// under it.
        /// </summary>
        public const string RibbonTabInfrastructureGroupDataIcon32 = "RibbonTabInfrastructureGroupDataIcon32";
        /// <summary>
        /// The Processing tab keys start with the delete button and the edit group, then GNSS and
        /// level group keys. Among these group keys, only the level group has a 16 form in addition
        /// to 32.
        /// </summary>
        public const string RibbonTabProcessingGroupEditButtonDeleteIcon16 = "RibbonTabProcessingGroupEditButtonDeleteIcon16";
        public const string RibbonTabProcessingGroupEditButtonDeleteIcon32 = "RibbonTabProcessingGroupEditButtonDeleteIcon32";
        public const string RibbonTabProcessingGroupEditIcon32 = "RibbonTabProcessingGroupEditIcon32";
        public const string RibbonTabProcessingGroupGNSSIcon32 = "RibbonTabProcessingGroupGNSSIcon32";
        public const string RibbonTabProcessingGroupLevelIcon16 = "RibbonTabProcessingGroupLevelIcon16";
        public const string RibbonTabProcessingGroupLevelIcon32 = "RibbonTabProcessingGroupLevelIcon32";
        /// <summary>
        /// The level-line join, new, process and split keys are 16/32 pairs. The navigator's
        /// level-line keys are separate 16 values.
        /// </summary>
        public const string RibbonTabProcessingGroupLevelJoinLevelLineIcon16 = "RibbonTabProcessingGroupLevelJoinLevelLineIcon16";
        public const string RibbonTabProcessingGroupLevelJoinLevelLineIcon32 = "RibbonTabProcessingGroupLevelJoinLevelLineIcon32";
        public const string RibbonTabProcessingGroupLevelNewLevelLineIcon16 = "RibbonTabProcessingGroupLevelNewLevelLineIcon16";
        public const string RibbonTabProcessingGroupLevelNewLevelLineIcon32 = "RibbonTabProcessingGroupLevelNewLevelLineIcon32";
        public const string RibbonTabProcessingGroupLevelProcessLevelLineIcon16 = "RibbonTabProcessingGroupLevelProcessLevelLineIcon16";
        public const string RibbonTabProcessingGroupLevelProcessLevelLineIcon32 = "RibbonTabProcessingGroupLevelProcessLevelLineIcon32";
        public const string RibbonTabProcessingGroupLevelSplitLevelLineIcon16 = "RibbonTabProcessingGroupLevelSplitLevelLineIcon16";
        public const string RibbonTabProcessingGroupLevelSplitLevelLineIcon32 = "RibbonTabProcessingGroupLevelSplitLevelLineIcon32";
        public const string RibbonTabProcessingGroupSetsButtonNewSetsIcon16 = "RibbonTabProcessingGroupSetsButtonNewSetsIcon16";
        public const string RibbonTabProcessingGroupSetsButtonNewSetsIcon32 = "RibbonTabProcessingGroupSetsButtonNewSetsIcon32";
        public const string RibbonTabProcessingGroupSetsIcon32 = "RibbonTabProcessingGroupSetsIcon32";
        /// <summary>
        /// The processing settings keys for advanced, automatic, data filtering and strategy are
        /// 16/32 pairs. Window header keys further down, such as the GNSS strategy header, are
        /// separate 16 values.
        /// </summary>
        public const string RibbonTabProcessingGroupSettingsAdvancedIcon16 = "RibbonTabProcessingGroupSettingsAdvancedIcon16";
        public const string RibbonTabProcessingGroupSettingsAdvancedIcon32 = "RibbonTabProcessingGroupSettingsAdvancedIcon32";
        public const string RibbonTabProcessingGroupSettingsAutomaticIcon16 = "RibbonTabProcessingGroupSettingsAutomaticIcon16";
        public const string RibbonTabProcessingGroupSettingsAutomaticIcon32 = "RibbonTabProcessingGroupSettingsAutomaticIcon32";
        public const string RibbonTabProcessingGroupSettingsDataFilteringIcon16 = "RibbonTabProcessingGroupSettingsDataFilteringIcon16";
        public const string RibbonTabProcessingGroupSettingsDataFilteringIcon32 = "RibbonTabProcessingGroupSettingsDataFilteringIcon32";
        public const string RibbonTabProcessingGroupSettingsIcon32 = "RibbonTabProcessingGroupSettingsIcon32";
        public const string RibbonTabProcessingGroupSettingsStrategyIcon16 = "RibbonTabProcessingGroupSettingsStrategyIcon16";
        public const string RibbonTabProcessingGroupSettingsStrategyIcon32 = "RibbonTabProcessingGroupSettingsStrategyIcon32";
        /// <summary>
        /// The TPS buttons are 16/32 pairs for new foresight, observation, point, station and
        /// update setups.
        /// </summary>
        public const string RibbonTabProcessingGroupTPSButtonNewMeasureForesightIcon16 = "RibbonTabProcessingGroupTPSButtonNewMeasureForesightIcon16";
        public const string RibbonTabProcessingGroupTPSButtonNewMeasureForesightIcon32 = "RibbonTabProcessingGroupTPSButtonNewMeasureForesightIcon32";
        public const string RibbonTabProcessingGroupTPSButtonObservationIcon16 = "RibbonTabProcessingGroupTPSButtonObservationIcon16";
        public const string RibbonTabProcessingGroupTPSButtonObservationIcon32 = "RibbonTabProcessingGroupTPSButtonObservationIcon32";
        public const string RibbonTabProcessingGroupTPSButtonPointIcon16 = "RibbonTabProcessingGroupTPSButtonPointIcon16";
        public const string RibbonTabProcessingGroupTPSButtonPointIcon32 = "RibbonTabProcessingGroupTPSButtonPointIcon32";
        public const string RibbonTabProcessingGroupTPSButtonStationIcon16 = "RibbonTabProcessingGroupTPSButtonStationIcon16";
        public const string RibbonTabProcessingGroupTPSButtonStationIcon32 = "RibbonTabProcessingGroupTPSButtonStationIcon32";
        public const string RibbonTabProcessingGroupTPSButtonUpdateSetupsIcon16 = "RibbonTabProcessingGroupTPSButtonUpdateSetupsIcon16";
        public const string RibbonTabProcessingGroupTPSButtonUpdateSetupsIcon32 = "RibbonTabProcessingGroupTPSButtonUpdateSetupsIcon32";
        public const string RibbonTabProcessingGroupTPSIcon32 = "RibbonTabProcessingGroupTPSIcon32";
        public const string RibbonTabProcessingGroupTraverseButtonNewTraverseIcon16 = "RibbonTabProcessingGroupTraverseButtonNewTraverseIcon16";
        public const string RibbonTabProcessingGroupTraverseButtonNewTraverseIcon32 = "RibbonTabProcessingGroupTraverseButtonNewTraverseIcon32";
        public const string RibbonTabProcessingGroupTraverseIcon32 = "RibbonTabProcessingGroupTraverseIcon32";
        /// <summary>
        /// The Scanning tab's delete and reduce-scans keys are 16/32 pairs. The context-menu
        /// reduce-scans keys are different values.
        /// </summary>
        public const string RibbonTabScanningGroupEditButtonDeleteIcon16 = "RibbonTabScanningGroupEditButtonDeleteIcon16";
        public const string RibbonTabScanningGroupEditButtonDeleteIcon32 = "RibbonTabScanningGroupEditButtonDeleteIcon32";
        public const string RibbonTabScanningGroupEditButtonReduceScansIcon16 = "RibbonTabScanningGroupEditButtonReduceScansIcon16";
        public const string RibbonTabScanningGroupEditButtonReduceScansIcon32 = "RibbonTabScanningGroupEditButtonReduceScansIcon32";
        public const string RibbonTabScanningGroupEditIcon32 = "RibbonTabScanningGroupEditIcon32";
        /// <summary>
        /// The scan-group buttons are 16/32 pairs for add to group, clean points, clear points, new
        /// group, new subgroup and remove from group.
        /// </summary>
        public const string RibbonTabScanningGroupScanGroupsButtonAddToScanGroupIcon16 = "RibbonTabScanningGroupScanGroupsButtonAddToScanGroupIcon16";
        public const string RibbonTabScanningGroupScanGroupsButtonAddToScanGroupIcon32 = "RibbonTabScanningGroupScanGroupsButtonAddToScanGroupIcon32";
        public const string RibbonTabScanningGroupScanGroupsButtonCleanPointsIcon16 = "RibbonTabScanningGroupScanGroupsButtonCleanPointsIcon16";
        public const string RibbonTabScanningGroupScanGroupsButtonCleanPointsIcon32 = "RibbonTabScanningGroupScanGroupsButtonCleanPointsIcon32";
        public const string RibbonTabScanningGroupScanGroupsButtonClearPointsIcon16 = "RibbonTabScanningGroupScanGroupsButtonClearPointsIcon16";
        public const string RibbonTabScanningGroupScanGroupsButtonClearPointsIcon32 = "RibbonTabScanningGroupScanGroupsButtonClearPointsIcon32";
        public const string RibbonTabScanningGroupScanGroupsButtonNewScanGroupIcon16 = "RibbonTabScanningGroupScanGroupsButtonNewScanGroupIcon16";
        public const string RibbonTabScanningGroupScanGroupsButtonNewScanGroupIcon32 = "RibbonTabScanningGroupScanGroupsButtonNewScanGroupIcon32";
        public const string RibbonTabScanningGroupScanGroupsButtonNewSubgroupIcon16 = "RibbonTabScanningGroupScanGroupsButtonNewSubgroupIcon16";
        public const string RibbonTabScanningGroupScanGroupsButtonNewSubgroupIcon32 = "RibbonTabScanningGroupScanGroupsButtonNewSubgroupIcon32";
        public const string RibbonTabScanningGroupScanGroupsButtonRemoveFromScanGroupIcon16 = "RibbonTabScanningGroupScanGroupsButtonRemoveFromScanGroupIcon16";
        public const string RibbonTabScanningGroupScanGroupsButtonRemoveFromScanGroupIcon32 = "RibbonTabScanningGroupScanGroupsButtonRemoveFromScanGroupIcon32";
        public const string RibbonTabScanningGroupScanGroupsIcon32 = "RibbonTabScanningGroupScanGroupsIcon32";
        /// <summary>
        /// The color-mode keys for intensity, RGB, single color and SNR are 16/32 pairs, and they
        /// differ only in the mode word.
        /// </summary>
        public const string RibbonTabScanningGroupViewButtonColorModeIntensityIcon16 = "RibbonTabScanningGroupViewButtonColorModeIntensityIcon16";
        public const string RibbonTabScanningGroupViewButtonColorModeIntensityIcon32 = "RibbonTabScanningGroupViewButtonColorModeIntensityIcon32";
        public const string RibbonTabScanningGroupViewButtonColorModeRgbIcon16 = "RibbonTabScanningGroupViewButtonColorModeRgbIcon16";
        public const string RibbonTabScanningGroupViewButtonColorModeRgbIcon32 = "RibbonTabScanningGroupViewButtonColorModeRgbIcon32";
        public const string RibbonTabScanningGroupViewButtonColorModeSingleColorIcon16 = "RibbonTabScanningGroupViewButtonColorModeSingleColorIcon16";
        public const string RibbonTabScanningGroupViewButtonColorModeSingleColorIcon32 = "RibbonTabScanningGroupViewButtonColorModeSingleColorIcon32";
        public const string RibbonTabScanningGroupViewButtonColorModeSnrIcon16 = "RibbonTabScanningGroupViewButtonColorModeSnrIcon16";
        public const string RibbonTabScanningGroupViewButtonColorModeSnrIcon32 = "RibbonTabScanningGroupViewButtonColorModeSnrIcon32";
        /// <summary>
        /// These keys are declared in ordinal order, which puts "Filter100" before "Filter10"
        /// because '0' sorts below 'I'. The number after "Filter" is name text, and the size is the
        /// digits after "Icon".
        /// </summary>
        public const string RibbonTabScanningGroupViewButtonFilter100Icon16 = "RibbonTabScanningGroupViewButtonFilter100Icon16";
        public const string RibbonTabScanningGroupViewButtonFilter100Icon32 = "RibbonTabScanningGroupViewButtonFilter100Icon32";
        public const string RibbonTabScanningGroupViewButtonFilter10Icon16 = "RibbonTabScanningGroupViewButtonFilter10Icon16";
        public const string RibbonTabScanningGroupViewButtonFilter10Icon32 = "RibbonTabScanningGroupViewButtonFilter10Icon32";
        public const string RibbonTabScanningGroupViewButtonFilter25Icon16 = "RibbonTabScanningGroupViewButtonFilter25Icon16";
        public const string RibbonTabScanningGroupViewButtonFilter25Icon32 = "RibbonTabScanningGroupViewButtonFilter25Icon32";
        public const string RibbonTabScanningGroupViewButtonFilter50Icon16 = "RibbonTabScanningGroupViewButtonFilter50Icon16";
        public const string RibbonTabScanningGroupViewButtonFilter50Icon32 = "RibbonTabScanningGroupViewButtonFilter50Icon32";
        public const string RibbonTabScanningGroupViewButtonFilter75Icon16 = "RibbonTabScanningGroupViewButtonFilter75Icon16";
        public const string RibbonTabScanningGroupViewButtonFilter75Icon32 = "RibbonTabScanningGroupViewButtonFilter75Icon32";
        public const string RibbonTabScanningGroupViewButtonFilterIcon16 = "RibbonTabScanningGroupViewButtonFilterIcon16";
        public const string RibbonTabScanningGroupViewButtonFilterIcon32 = "RibbonTabScanningGroupViewButtonFilterIcon32";
        public const string RibbonTabScanningGroupViewIcon32 = "RibbonTabScanningGroupViewIcon32";
        /// <summary>
        /// The Surfaces tab keys cover contour creation, edit, settings, surface and volumes. Each
        /// button key is a 16/32 pair, and each group-level key exists only at 32.
        /// </summary>
        public const string RibbonTabSurfacesGroupContourCreateContourIcon16 = "RibbonTabSurfacesGroupContourCreateContourIcon16";
        public const string RibbonTabSurfacesGroupContourCreateContourIcon32 = "RibbonTabSurfacesGroupContourCreateContourIcon32";
        public const string RibbonTabSurfacesGroupEditButtonDeleteIcon16 = "RibbonTabSurfacesGroupEditButtonDeleteIcon16";
        public const string RibbonTabSurfacesGroupEditButtonDeleteIcon32 = "RibbonTabSurfacesGroupEditButtonDeleteIcon32";
        public const string RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon16 = "RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon16";
        public const string RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon32 = "RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon32";
        public const string RibbonTabSurfacesGroupEditIcon32 = "RibbonTabSurfacesGroupEditIcon32";
        public const string RibbonTabSurfacesGroupSettingsParametersIcon16 = "RibbonTabSurfacesGroupSettingsParametersIcon16";
        public const string RibbonTabSurfacesGroupSettingsParametersIcon32 = "RibbonTabSurfacesGroupSettingsParametersIcon32";
        public const string RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon16 = "RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon16";
        public const string RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon32 = "RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon32";
        public const string RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon16 = "RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon16";
        public const string RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon32 = "RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon32";
        public const string RibbonTabSurfacesGroupSurfaceIcon32 = "RibbonTabSurfacesGroupSurfaceIcon32";
        /// <summary>
        /// The volume buttons for stockpile, to height, to point and to surface are 16/32 pairs.
        /// The "Bright" volume keys further down are separate 16 values with different wording.
        /// </summary>
        public const string RibbonTabSurfacesGroupVolumesButtonStockpileIcon16 = "RibbonTabSurfacesGroupVolumesButtonStockpileIcon16";
        public const string RibbonTabSurfacesGroupVolumesButtonStockpileIcon32 = "RibbonTabSurfacesGroupVolumesButtonStockpileIcon32";
        public const string RibbonTabSurfacesGroupVolumesButtonToHeightIcon16 = "RibbonTabSurfacesGroupVolumesButtonToHeightIcon16";
        public const string RibbonTabSurfacesGroupVolumesButtonToHeightIcon32 = "RibbonTabSurfacesGroupVolumesButtonToHeightIcon32";
        public const string RibbonTabSurfacesGroupVolumesButtonToPointIcon16 = "RibbonTabSurfacesGroupVolumesButtonToPointIcon16";
        public const string RibbonTabSurfacesGroupVolumesButtonToPointIcon32 = "RibbonTabSurfacesGroupVolumesButtonToPointIcon32";
        public const string RibbonTabSurfacesGroupVolumesButtonToSurfaceIcon16 = "RibbonTabSurfacesGroupVolumesButtonToSurfaceIcon16";
        public const string RibbonTabSurfacesGroupVolumesButtonToSurfaceIcon32 = "RibbonTabSurfacesGroupVolumesButtonToSurfaceIcon32";
        public const string RibbonTabSurfacesGroupVolumesIcon32 = "RibbonTabSurfacesGroupVolumesIcon32";
        /// <summary>
        /// The road-element group, road-element and road keys are separate 16 keys. The New road
        /// and create-road-surface keys elsewhere have their own values.
        /// </summary>
        public const string RoadElementGroupIcon16 = "RoadElementGroupIcon16";
        public const string RoadElementIcon16 = "RoadElementIcon16";
        public const string RoadIcon16 = "RoadIcon16";
        /// <summary>
        /// Save and save-as are 16 keys, apart from the ribbon save pair.
        /// </summary>
        public const string SaveAsIcon16 = "SaveAsIcon16";
        public const string SaveIcon16 = "SaveIcon16";
        /// <summary>
        /// The value is "ProjectNavigatorScanGroupNodeIcon16", not the identifier text. This
        /// constant and ProjectNavigatorScanGroupIcon16 are the two ways to reach scan-group
        /// images, and they must not be swapped.
        /// </summary>
        public const string ScanGroupNodeIcon16 = "ProjectNavigatorScanGroupNodeIcon16";
        public const string SearchTextBoxIcon16 = "SearchTextBoxIcon16";
        public const string SelectAntennaCalibrationSet16 = "SelectAntennaCalibrationSet16";
        public const string SendToIcon32 = "SendToIcon32";
        public const string SetupApplicationTabIcon24 = "SetupApplicationTabIcon24";
        /// <summary>
        /// The value differs from the identifier in case and ends in a colon. A string starting
        /// "shellPath:" passes an ordinal StartsWith check against it, while one starting
        /// "ShellPath:" does not.
        /// </summary>
        public const string ShellPathPrefix = "shellPath:";
        public const string ShowImageViewerIcon16 = "ShowImageViewerIcon16";
        public const string ShowPointCloudClip = "ShowPointCloudClip";
        /// <summary>
        /// The site key and the site-parent key are separate 16 keys. The plain value "SiteIcon16"
        /// is not a prefix of "SiteParentIcon16" because "Icon" comes first.
        /// </summary>
        public const string SiteIcon16 = "SiteIcon16";
        public const string SiteParentIcon16 = "SiteParentIcon16";
        public const string SmartNet16 = "SmartNet16";
        public const string SmartNet32 = "SmartNet32";
        /// <summary>
        /// The sort keys are alphabetical up and down and new-to-old and old-to-new. The "2" inside
        /// two of them is name text, so collecting all digits from "SortNew2OldIcon16" gives "216",
        /// not the size.
        /// </summary>
        public const string SortAzIcon16 = "SortAzIcon16";
        public const string SortNew2OldIcon16 = "SortNew2OldIcon16";
        public const string SortOld2NewIcon16 = "SortOld2NewIcon16";
        public const string SortZaIcon16 = "SortZaIcon16";
        public const string SourceJPG16 = "SourceJPG16";
        /// <summary>
        /// In these project document keys "ReadOnly" follows the size, while in
        /// WelcomeProjectDocumentIconReadOnly16 it precedes the size. Appending "ReadOnly" to any
        /// 16 key gives the wrong text for that one.
        /// </summary>
        public const string SproutProjectActiveDocumentIcon32 = "SproutProjectActiveDocumentIcon32";
        public const string SproutProjectActiveDocumentIcon32ReadOnly = "SproutProjectActiveDocumentIcon32ReadOnly";
        public const string SproutProjectDocumentIcon32 = "SproutProjectDocumentIcon32";
        public const string SproutProjectDocumentIcon32ReadOnly = "SproutProjectDocumentIcon32ReadOnly";
        /// <summary>
        /// This key sits outside alphabetical order and has a different stem from the project
        /// document keys around it.
        /// </summary>
        public const string WelcomeProjectDocumentIconReadOnly16 = "WelcomeProjectDocumentIconReadOnly16";
        public const string StakeoutReportIcon16 = "StakeoutReportIcon16";
        public const string StakeoutRoadReportIcon16 = "StakeoutRoadReportIcon16";
        public const string StationEquationsIcon16 = "StationEquationsIcon16";
        /// <summary>
        /// The bright volume keys for stockpile, surface to height, surface to point and surface to
        /// surface exist only at 16, apart from the ribbon volume pairs.
        /// </summary>
        public const string StockpileVolumeBrightIcon16 = "StockpileVolumeBrightIcon16";
        public const string StoreGNSSProcessingResult16 = "StoreGNSSProcessingResult16";
        public const string StoreGNSSProcessingResult32 = "StoreGNSSProcessingResult32";
        public const string StringLineGroupIcon16 = "StringLineGroupIcon16";
        public const string StringLineIcon16 = "StringLineIcon16";
        public const string SuccessIcon16 = "SuccessIcon16";
        public const string SurfaceGroupIcon16 = "SurfaceGroupIcon16";
        public const string SurfaceSettingsBrightIcon16 = "SurfaceSettingsBrightIcon16";
        public const string SurfaceToHeightVolumeBrightIcon16 = "SurfaceToHeightVolumeBrightIcon16";
        public const string SurfaceToPointVolumeBrightIcon16 = "SurfaceToPointVolumeBrightIcon16";
        public const string SurfaceToSurfaceVolumeBrightIcon16 = "SurfaceToSurfaceVolumeBrightIcon16";
        /// <summary>
        /// The task-manager highlight key puts "Highlight" before the size, unlike the quick-access
        /// keys, which append it at the end with no size. "TaskManagerIcon16" + "Highlight"
        /// therefore gives a string that no constant holds.
        /// </summary>
        public const string TaskDeleteIcon16 = "TaskDeleteIcon16";
        public const string TaskManagerIcon16 = "TaskManagerIcon16";
        public const string TaskManagerIconHighlight16 = "TaskManagerIconHighlight16";
        public const string TaskResumeIcon16 = "TaskResumeIcon16";
        public const string TaskSuspendIcon16 = "TaskSuspendIcon16";
        public const string Telematics16 = "Telematics16";
        public const string Telematics32 = "Telematics32";
        /// <summary>
        /// The connected and not-connected keys exist at 16. Login has a 16/32 pair, while logout
        /// exists only at 16, so a size swap on logout gives no matching constant.
        /// </summary>
        public const string TelematicsConnected16 = "TelematicsConnected16";
        public const string TelematicsDataTabIcon16 = "TelematicsDataTabIcon16";
        public const string TelematicsDeleteDesignIcon16 = "TelematicsDeleteDesignIcon16";
        public const string TelematicsLoginIcon16 = "TelematicsLoginIcon16";
        public const string TelematicsLoginIcon32 = "TelematicsLoginIcon32";
        public const string TelematicsLogoutIcon16 = "TelematicsLogoutIcon16";
        public const string TelematicsMainViewIcon16 = "TelematicsMainViewIcon16";
        public const string TelematicsMainViewIcon32 = "TelematicsMainViewIcon32";
        public const string TelematicsNotConnected16 = "TelematicsNotConnected16";
        public const string TelematicsProjectIcon16 = "TelematicsProjectIcon16";
        public const string TelematicsProjectIcon32 = "TelematicsProjectIcon32";
        public const string TelematicsUnitsTabIcon16 = "TelematicsUnitsTabIcon16";
        /// <summary>
        /// The time-series key exists at 16, 24 and 32, one of the few keys with three sizes.
        /// </summary>
        public const string TimeSeriesIcon16 = "TimeSeriesIcon16";
        public const string TimeSeriesIcon24 = "TimeSeriesIcon24";
        public const string TimeSeriesIcon32 = "TimeSeriesIcon32";
        public const string ToggleApplyClippings16 = "ToggleApplyClippings16";
        public const string ToggleApplyClippings32 = "ToggleApplyClippings32";
        public const string TransformationIcon16 = "TransformationIcon16";
        /// <summary>
        /// The transparent key is a 16/32 pair, separate from NoImageIcon16.
        /// </summary>
        public const string TransparentIcon16 = "TransparentIcon16";
        public const string TransparentIcon32 = "TransparentIcon32";
        public const string TraverseGroupIcon16 = "TraverseGroupIcon16";
        public const string TrimTrianglesIcon16 = "TrimTrianglesIcon16";
        public const string TrimTrianglesIcon32 = "TrimTrianglesIcon32";
        public const string UndoIcon16 = "UndoIcon16";
        /// <summary>
        /// These cross-section unlink keys write "Unlink" with a lower-case l, while UnLinkIcon16
        /// below writes it with a capital L. A case-sensitive search for one form misses the other.
        /// </summary>
        public const string UnlinkCrossSectionPointsConnectionsIcon16 = "UnlinkCrossSectionPointsConnectionsIcon16";
        public const string UnlinkCrossSectionPointsConnectionsIcon32 = "UnlinkCrossSectionPointsConnectionsIcon32";
        public const string UnLinkIcon16 = "UnLinkIcon16";
        public const string UpdateIcon16 = "UpdateIcon16";
        /// <summary>
        /// The user-entered used and unused keys differ only in "Used" and "Unused". They pair with
        /// the predefined-and-used key, which has no unused counterpart.
        /// </summary>
        public const string UserEnteredAndUnusedIcon16 = "UserEnteredAndUnusedIcon16";
        public const string UserEnteredAndUsedIcon16 = "UserEnteredAndUsedIcon16";
        public const string VerticalAlignmentIcon16 = "VerticalAlignmentIcon16";
        /// <summary>
        /// The dark and white video-creator keys differ only in that word and exist only at 16.
        /// </summary>
        public const string VideoCreatorDarkIcon16 = "VideoCreatorDarkIcon16";
        public const string VideoCreatorWhiteIcon16 = "VideoCreatorWhiteIcon16";
        /// <summary>
        /// The view-strip keys are all 16. Some opposites use "Enabled"/"Disabled" and others
        /// "Enable"/"Disable". Replacing "Enable" with "Disable" in the relief key gives an
        /// existing value, but the same change on the rotate-around-point key gives a string that
        /// no constant holds.
        /// </summary>
        public const string ViewStrip2DPlanViewIcon16 = "ViewStrip2DPlanViewIcon16";
        public const string ViewStrip3DClampedIcon16 = "ViewStrip3DClampedIcon16";
        public const string ViewStrip3DIcon16 = "ViewStrip3DIcon16";
        /// <summary>
        /// The view-direction keys are back, bottom, front, left, right and top, and the four
        /// isometric keys use compass pairs. Each is a separate 16 value.
        /// </summary>
        public const string ViewStripBackIcon16 = "ViewStripBackIcon16";
        public const string ViewStripBottomIcon16 = "ViewStripBottomIcon16";
        public const string ViewStripCSYSIcon16 = "ViewStripCSYSIcon16";
        public const string ViewStripDefaultViewItemIcon16 = "ViewStripDefaultViewItemIcon16";
        public const string ViewStripDisabledLightingIcon16 = "ViewStripDisabledLightingIcon16";
        public const string ViewStripDisabledSolidIcon16 = "ViewStripDisabledSolidIcon16";
        public const string ViewStripDisabledWireframeIcon16 = "ViewStripDisabledWireframeIcon16";
        public const string ViewStripDisableLookAroundIcon16 = "ViewStripDisableLookAroundIcon16";
        public const string ViewStripDisableReliefIcon16 = "ViewStripDisableReliefIcon16";
        public const string ViewStripEnabledLightingIcon16 = "ViewStripEnabledLightingIcon16";
        public const string ViewStripEnabledSolidIcon16 = "ViewStripEnabledSolidIcon16";
        public const string ViewStripEnabledWireframeIcon16 = "ViewStripEnabledWireframeIcon16";
        public const string ViewStripEnableLookAroundIcon16 = "ViewStripEnableLookAroundIcon16";
        public const string ViewStripEnableReliefIcon16 = "ViewStripEnableReliefIcon16";
        public const string ViewStripEnableRotateAroundPointIcon16 = "ViewStripEnableRotateAroundPointIcon16";
        public const string ViewStripFrontIcon16 = "ViewStripFrontIcon16";
        /// <summary>
        /// Hide and show grid, and later lock and unlock look-at point, are opposites that differ
        /// only in their verb, so a toggle must name both constants.
        /// </summary>
        public const string ViewStripHideGridIcon16 = "ViewStripHideGridIcon16";
        public const string ViewStripLeftIcon16 = "ViewStripLeftIcon16";
        public const string ViewStripLockLookAtPointIcon16 = "ViewStripLockLookAtPointIcon16";
        public const string ViewStripNeIsometricIcon16 = "ViewStripNeIsometricIcon16";
        public const string ViewStripNwIsometricIcon16 = "ViewStripNwIsometricIcon16";
        /// <summary>
        /// The parallel and perspective projection keys differ only in that word.
        /// </summary>
        public const string ViewStripParallelIcon16 = "ViewStripParallelIcon16";
        public const string ViewStripPerspectiveIcon16 = "ViewStripPerspectiveIcon16";
        public const string ViewStripRightIcon16 = "ViewStripRightIcon16";
        public const string ViewStripSeIsometricIcon16 = "ViewStripSeIsometricIcon16";
        /// <summary>
        /// The shaded, shaded-with-edges and wireframe render keys stand apart from the enabled and
        /// disabled solid, wireframe and lighting keys above. The plain and toggled wireframe keys
        /// are different strings.
        /// </summary>
        public const string ViewStripShadedIcon16 = "ViewStripShadedIcon16";
        public const string ViewStripShadedWithEdgesIcon16 = "ViewStripShadedWithEdgesIcon16";
        public const string ViewStripShowGridIcon16 = "ViewStripShowGridIcon16";
        public const string ViewStripSwIsometricIcon16 = "ViewStripSwIsometricIcon16";
        public const string ViewStripSyncronizeGoogleEarthOffIcon16 = "ViewStripSyncronizeGoogleEarthOffIcon16";
        public const string ViewStripSyncronizeGoogleEarthOnIcon16 = "ViewStripSyncronizeGoogleEarthOnIcon16";
        public const string ViewStripTopIcon16 = "ViewStripTopIcon16";
        /// <summary>
        /// The unit keys for angle, distance and latitude/longitude share the "ViewStripUnits"
        /// prefix.
        /// </summary>
        public const string ViewStripUnitsAngleIcon16 = "ViewStripUnitsAngleIcon16";
        public const string ViewStripUnitsDistanceIcon16 = "ViewStripUnitsDistanceIcon16";
        public const string ViewStripUnitsLatLonIcon16 = "ViewStripUnitsLatLonIcon16";
        public const string ViewStripUnlockLookAtPointIcon16 = "ViewStripUnlockLookAtPointIcon16";
        public const string ViewStripWireframeIcon16 = "ViewStripWireframeIcon16";
        /// <summary>
        /// The contextual view-bar keys sit inside the view-strip run, outside alphabetical order,
        /// and exist only at 32. They differ only in "Enable" and "Disable".
        /// </summary>
        public const string ContextualViewBarEnableClips32 = "ContextualViewBarEnableClips32";
        public const string ContextualViewBarDisableClips32 = "ContextualViewBarDisableClips32";
        /// <summary>
        /// The warning key exists at 16 and 9, alongside the error and info keys that share that
        /// pair of sizes.
        /// </summary>
        public const string WarningIcon16 = "WarningIcon16";
        public const string WarningIcon9 = "WarningIcon9";
        /// <summary>
        /// The plain web-feature-service key has no size, while its download key is a 16/32 pair.
        /// The feature-info keys on the following lines use "WebService", not "WebFeatureService".
        /// </summary>
        public const string WebFeatureService = "WebFeatureService";
        public const string WebFeatureServiceDownloadIcon16 = "WebFeatureServiceDownloadIcon16";
        public const string WebFeatureServiceDownloadIcon32 = "WebFeatureServiceDownloadIcon32";
        public const string WebServiceFeatureInfoIcon16 = "WebServiceFeatureInfoIcon16";
        public const string WebServiceFeatureInfoIcon32 = "WebServiceFeatureInfoIcon32";
        /// <summary>
        /// The XYZ tile-service key is a 16/32 pair. NewWebXYZTileServiceIcon16 is a separate value
        /// that exists only at 16.
        /// </summary>
        public const string WebXYZTileServiceIcon16 = "WebXYZTileServiceIcon16";
        public const string WebXYZTileServiceIcon32 = "WebXYZTileServiceIcon32";
        /// <summary>
        /// The window header and settings keys are all 16. The GNSS strategy, automatic and
        /// advanced headers here are different values from the processing settings ribbon keys for
        /// the same topics.
        /// </summary>
        public const string WindowAdjustmentGeneralSettingsHeaderIcon16 = "WindowAdjustmentGeneralSettingsHeaderIcon16";
        public const string WindowAdvancedTerestrialParamsHeaderIcon16 = "WindowAdvancedTerestrialParamsHeaderIcon16";
        public const string WindowCADSettingsIcon16 = "WindowCADSettingsIcon16";
        public const string WindowContourIcon16 = "WindowContourIcon16";
        public const string WindowCoordinateSystemParamsHeaderIcon16 = "WindowCoordinateSystemParamsHeaderIcon16";
        public const string WindowGNSSAccuracyHeaderIcon16 = "WindowGNSSAccuracyHeaderIcon16";
        public const string WindowGNSSAutomaticSettingsHeaderIcon16 = "WindowGNSSAutomaticSettingsHeaderIcon16";
        public const string WindowGNSSSettingsAdvancedHeaderIcon16 = "WindowGNSSSettingsAdvancedHeaderIcon16";
        public const string WindowGNSSStrategyHeaderIcon16 = "WindowGNSSStrategyHeaderIcon16";
        public const string WindowLevelAccuracyHeaderIcon16 = "WindowLevelAccuracyHeaderIcon16";
        public const string WindowMvsProcessingSettingsIcon16 = "WindowMvsProcessingSettingsIcon16";
        public const string WindowProcessingGroupSettingsDataFilteringIcon16 = "WindowProcessingGroupSettingsDataFilteringIcon16";
        public const string WindowProjectCoordinatesIcon16 = "WindowProjectCoordinatesIcon16";
        public const string WindowReportHeaderIcon16 = "WindowReportHeaderIcon16";
        /// <summary>
        /// The splitter toggle keys have no size and end in "Bright". Only the top toggle has both
        /// open and close keys; the bottom has only an open key.
        /// </summary>
        public const string WindowSplitterToggleBottomOpenBright = "WindowSplitterToggleBottomOpenBright";
        public const string WindowSplitterToggleTopCloseBright = "WindowSplitterToggleTopCloseBright";
        public const string WindowSplitterToggleTopOpenBright = "WindowSplitterToggleTopOpenBright";
        public const string WindowTestCriteriaHeaderIcon16 = "WindowTestCriteriaHeaderIcon16";
        public const string WindowTPSAccuracyHeaderIcon16 = "WindowTPSAccuracyHeaderIcon16";
        /// <summary>
        /// The wizard arrow keys come in single and double forms, left and right. The double forms
        /// insert "Double", so the single values are not prefixes of them.
        /// </summary>
        public const string WizardArrowLeftIcon16 = "WizardArrowLeftIcon16";
        public const string WizardArrowRightIcon16 = "WizardArrowRightIcon16";
        public const string WizardAutoAddIcon16 = "WizardAutoAddIcon16";
        public const string WizardDoubleArrowLeftIcon16 = "WizardDoubleArrowLeftIcon16";
        public const string WizardDoubleArrowRightIcon16 = "WizardDoubleArrowRightIcon16";
        public const string WizardIcon16 = "WizardIcon16";
        /// <summary>
        /// The completed and not-completed page keys differ only in "Not".
        /// </summary>
        public const string WizardPageCompletedIcon16 = "WizardPageCompletedIcon16";
        public const string WizardPageNotCompletedIcon16 = "WizardPageNotCompletedIcon16";
        public const string XposIcon16 = "XposIcon16";
        public const string XposIcon32 = "XposIcon32";
        public const string ZenoMobileFileIcon16 = "ZenoMobileFileIcon16";
        /// <summary>
        /// The zoom key is separate from ContextMenuZoomTo16 and the image-group viewer zoom-full
        /// key, so each zoom action names its own constant.
        /// </summary>
        public const string ZoomIcon16 = "ZoomIcon16";
    }
}
