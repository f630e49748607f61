/*
 * Declares a fixed set of public string constants, grouped by name prefix, that other code can use
 * instead of repeating literal strings. The class holds no state and has no methods. Each field is
 * a compile-time constant, so its value is copied into every assembly that reads it when that
 * assembly is built. Most values repeat the field name character for character, but a few do not,
 * and any code that compares these strings sees only the value. Fields are kept in ordinal order
 * of their names, and no two fields share a value, so each value leads back to exactly one field.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Resources.Contracts
{
    /// <summary>
    /// Members are reached as ImageKeys.Name. A const field is implicitly static, so no instance is
    /// ever needed to read one, even though the class itself is not declared static. Because every
    /// member is a compile-time constant, these names can appear where C# demands constants, such
    /// as switch case labels and attribute arguments, which static readonly fields could not.
    /// Editing a value here changes other assemblies only after they are rebuilt, because each one
    /// keeps its own copied literal until then.
    /// </summary>
    public class ImageKeys
    {
        /// <summary>
        /// This field and the next differ only in their trailing number, 16 against 32. That
        /// pairing recurs through much of the list, but not for every prefix, so a matching field
        /// with the other number must not be assumed to exist. Check for it before switching a
        /// caller from one to the other.
        /// </summary>
        public const string AddLayerIcon16 = "AddLayerIcon16";

        public const string AddLayerIcon32 = "AddLayerIcon32";

        /// <summary>
        /// Like BackstageInfoLogo, CloseProject and None, this name ends with no trailing number at
        /// all. Code that splits a name into a stem and a numeric suffix has to handle the case
        /// where no digits follow.
        /// </summary>
        public const string ApplicationIcon = "ApplicationIcon";

        public const string AssignToProject16 = "AssignToProject16";

        /// <summary>
        /// Names are ordered ordinally, character code by character code, not alphabetically
        /// ignoring case. Under that rule BackstageAvailableLicenceIcon16 comes before
        /// BackstageAveragingAndReductionIcon32, because after the shared "BackstageAv" the next
        /// characters are 'a' (0x61) and 'e' (0x65). Insert new fields at the position the same
        /// comparison gives.
        /// </summary>
        public const string BackstageAdjustmentProcessingParametersIcon32 = "BackstageAdjustmentProcessingParametersIcon32";

        public const string BackstageAvailableLicenceIcon16 = "BackstageAvailableLicenceIcon16";

        public const string BackstageAveragingAndReductionIcon32 = "BackstageAveragingAndReductionIcon32";

        public const string BackstageCodeManagerIcon32 = "BackstageCodeManagerIcon32";

        /// <summary>
        /// This line shows that the ordering is ordinal rather than case-insensitive.
        /// "BackstageCoordinateSystemManagerIcon32" sorts before
        /// "BackstageCoordinatesAndDistanceIcon32" because 'S' (0x53) is lower than 's' (0x73). A
        /// case-insensitive sort would instead compare 's' with 's' and then 'y' with 'a', and
        /// would put the field on the next line first.
        /// </summary>
        public const string BackstageCoordinateSystemManagerIcon32 = "BackstageCoordinateSystemManagerIcon32";

        public const string BackstageCoordinatesAndDistanceIcon32 = "BackstageCoordinatesAndDistanceIcon32";

        public const string BackstageInfoLogo = "BackstageInfoLogo";

        public const string BackstageNotAvailableLicenceIcon16 = "BackstageNotAvailableLicenceIcon16";

        public const string BackstageProcessingParametersIcon32 = "BackstageProcessingParametersIcon32";

        public const string BackstageProjectInformationIcon32 = "BackstageProjectInformationIcon32";

        public const string BackstageProjectManagerLoadIcon16 = "BackstageProjectManagerLoadIcon16";

        public const string BackstageProjectManagerProjectIcon16 = "BackstageProjectManagerProjectIcon16";

        public const string BackstageReflectorsIcon32 = "BackstageReflectorsIcon32";

        /// <summary>
        /// The "Csys" spelling here is mixed case, whereas ViewStripCSYSIcon16 further down uses
        /// capitals. Ordinal and default string equality are case-sensitive, so the two spellings
        /// never match one another when these values are compared or searched.
        /// </summary>
        public const string BackstageToolsCsysAssignToProject32 = "BackstageToolsCsysAssignToProject32";

        public const string BlockManagerCodeTableIcon16 = "BlockManagerCodeTableIcon16";

        public const string CancelIcon16 = "CancelIcon16";

        public const string CdDriveIcon16 = "CdDriveIcon16";

        public const string ChoiseListControlAddIcon16 = "ChoiseListControlAddIcon16";

        public const string ChoiseListControlDownIcon16 = "ChoiseListControlDownIcon16";

        public const string ChoiseListControlRemoveIcon16 = "ChoiseListControlRemoveIcon16";

        public const string ChoiseListControlUpIcon16 = "ChoiseListControlUpIcon16";

        /// <summary>
        /// This name and the next have no numeric suffix, unlike most of their neighbours. The
        /// shared "Close" prefix still sorts them together, and "CloseCogoResult" precedes
        /// "CloseProject" because 'C' is lower than 'P'.
        /// </summary>
        public const string CloseCogoResult = "CloseCogoResult";

        public const string CloseProject = "CloseProject";

        public const string CodeManagerAttributeGenericIcon16 = "CodeManagerAttributeGenericIcon16";

        public const string CodeManagerAttributeIntegerIcon16 = "CodeManagerAttributeIntegerIcon16";

        public const string CodeManagerAttributeTextIcon16 = "CodeManagerAttributeTextIcon16";

        public const string CodeManagerAttributeUndefinedIcon16 = "CodeManagerAttributeUndefinedIcon16";

        public const string CodeManagerCodeAreaIcon16 = "CodeManagerCodeAreaIcon16";

        /// <summary>
        /// The value here is not the field name. It drops the leading "CodeManager", so
        /// CodeManagerCodeAreaWithAttributeIcons16 yields "CodeAreaWithAttributeIcons16". Any entry
        /// matched against this constant has to carry the shorter string. Renaming the field
        /// changes nothing at run time, but editing the value changes what every rebuilt caller
        /// looks up.
        /// </summary>
        public const string CodeManagerCodeAreaWithAttributeIcons16 = "CodeAreaWithAttributeIcons16";

        /// <summary>
        /// This field keeps its full prefix in the value, while its "WithAttributeIcons16" sibling
        /// two lines down does not. Prefix presence therefore has to be read from each value; it
        /// cannot be inferred from the field name.
        /// </summary>
        public const string CodeManagerCodeFreeIcon16 = "CodeManagerCodeFreeIcon16";

        /// <summary>
        /// The value is "CodeFreeWithAttributeIcons16", without the "CodeManager" part of the name.
        /// It is the same shortening that the CodeArea variant above uses.
        /// </summary>
        public const string CodeManagerCodeFreeWithAttributeIcons16 = "CodeFreeWithAttributeIcons16";

        public const string CodeManagerCodeGroupIcon16 = "CodeManagerCodeGroupIcon16";

        /// <summary>
        /// This "Undefined" field keeps "CodeManager" in its value. Its WithAttributeIcons16
        /// counterpart on the next line and CodeManagerCodeUndefinedIcon16 further down both lose
        /// it. Three near-identical names therefore follow two different value rules.
        /// </summary>
        public const string CodeManagerCodeGroupUndefinedIcon16 = "CodeManagerCodeGroupUndefinedIcon16";

        /// <summary>
        /// The value begins at "CodeGroupUndefined…", and the field name's leading "CodeManager" is
        /// removed from it.
        /// </summary>
        public const string CodeManagerCodeGroupUndefinedWithAttributeIcons16 = "CodeGroupUndefinedWithAttributeIcons16";

        public const string CodeManagerCodeLineIcon16 = "CodeManagerCodeLineIcon16";

        /// <summary>
        /// Maps CodeManagerCodeLineWithAttributeIcons16 to "CodeLineWithAttributeIcons16". Only the
        /// "…WithAttributeIcons16" entries and CodeManagerCodeUndefinedIcon16 in this CodeManager
        /// block shorten their value this way.
        /// </summary>
        public const string CodeManagerCodeLineWithAttributeIcons16 = "CodeLineWithAttributeIcons16";

        public const string CodeManagerCodePointIcon16 = "CodeManagerCodePointIcon16";

        /// <summary>
        /// Maps CodeManagerCodePointWithAttributeIcons16 to "CodePointWithAttributeIcons16". Code
        /// that looks these strings up must use this shortened form.
        /// </summary>
        public const string CodeManagerCodePointWithAttributeIcons16 = "CodePointWithAttributeIcons16";

        public const string CodeManagerCodeTableIcon16 = "CodeManagerCodeTableIcon16";

        /// <summary>
        /// Although it ends in the plain "Icon16" suffix, this value also drops the prefix, giving
        /// "CodeUndefinedIcon16". The field still sorts after CodeManagerCodeTableIcon16 because
        /// ordering follows field names, and 'T' is lower than 'U'.
        /// </summary>
        public const string CodeManagerCodeUndefinedIcon16 = "CodeUndefinedIcon16";

        public const string CodeManagerNewAttributeIcon32 = "CodeManagerNewAttributeIcon32";

        public const string CodeManagerNewCodeGroupIcon32 = "CodeManagerNewCodeGroupIcon32";

        public const string CodeManagerNewCodeIcon32 = "CodeManagerNewCodeIcon32";

        /// <summary>
        /// "ComputeIcon16" follows the whole CodeManager block because it differs at the third
        /// character: 'd' (0x64) is lower than 'm' (0x6D).
        /// </summary>
        public const string ComputeIcon16 = "ComputeIcon16";

        public const string ContextMenuAdd16 = "ContextMenuAdd16";

        public const string ContextMenuCenterTo16 = "ContextMenuCenterTo16";

        /// <summary>
        /// This name and ContextMenuUseObservationForAdjustment lack the trailing "16" that the
        /// other ContextMenu names carry. Treat them as ordinary strings of their own rather than
        /// as members of a numbered pair.
        /// </summary>
        public const string ContextMenuDontUseObservationForAdjustment = "ContextMenuDontUseObservationForAdjustment";

        public const string ContextMenuNewArea16 = "ContextMenuNewArea16";

        public const string ContextMenuNewLine16 = "ContextMenuNewLine16";

        public const string ContextMenuRecover16 = "ContextMenuRecover16";

        public const string ContextMenuRemoveFrom16 = "ContextMenuRemoveFrom16";

        public const string ContextMenuSelectColumns16 = "ContextMenuSelectColumns16";

        public const string ContextMenuUseObservationForAdjustment = "ContextMenuUseObservationForAdjustment";

        public const string DeleteIcon16 = "DeleteIcon16";

        public const string DeleteIcon32 = "DeleteIcon32";

        /// <summary>
        /// Trailing digits compare as characters, not as numbers. For DeleteIcon16, DeleteIcon32
        /// and DeleteIcon9, the first differing characters are '1', '3' and '9', so the field
        /// ending in 9 sorts last even though 9 is the smallest number. The same holds for
        /// ErrorIcon9, InfoIcon9 and WarningIcon9.
        /// </summary>
        public const string DeleteIcon9 = "DeleteIcon9";

        /// <summary>
        /// This field follows DeleteIcon9 because, after the shared "Delete", 'I' (0x49) is lower
        /// than 'S' (0x53). Digits never enter that comparison.
        /// </summary>
        public const string DeleteSearchTextIcon16 = "DeleteSearchTextIcon16";

        public const string DocumentIcon32 = "DocumentIcon32";

        public const string DocumentSearchIcon32 = "DocumentSearchIcon32";

        public const string DocumentWebIcon32 = "DocumentWebIcon32";

        public const string EditIcon16 = "EditIcon16";

        public const string ErrorIcon16 = "ErrorIcon16";

        public const string ErrorIcon9 = "ErrorIcon9";

        public const string ExitIcon16 = "ExitIcon16";

        public const string ExportIcon16 = "ExportIcon16";

        public const string ExportIcon32 = "ExportIcon32";

        /// <summary>
        /// Three "Eye" names follow in the order Button, Icon, White, since 'B' &lt; 'I' &lt; 'W'.
        /// Each has its own distinct value.
        /// </summary>
        public const string EyeButtonIcon16 = "EyeButtonIcon16";

        public const string EyeIcon16 = "EyeIcon16";

        public const string EyeWhiteIcon16 = "EyeWhiteIcon16";

        public const string FavouritesIcon16 = "FavouritesIcon16";

        public const string FloppyDriveIcon16 = "FloppyDriveIcon16";

        /// <summary>
        /// The value contains an underscore that the name lacks, so FolderIcon16 yields
        /// "Folder_Icon16". Anything matching by value must include the underscore.
        /// </summary>
        public const string FolderIcon16 = "Folder_Icon16";

        /// <summary>
        /// This field uses the same underscore form, "Folder_Icon32". Swapping the digits in the
        /// value of the field above reproduces this value exactly.
        /// </summary>
        public const string FolderIcon32 = "Folder_Icon32";

        /// <summary>
        /// Like AddLayerIcon16, AssignToProject16 and RedFlag16, this name puts its trailing number
        /// straight after a descriptive word, with no "Icon" before it. A pattern that requires
        /// "Icon" followed by digits would not match it.
        /// </summary>
        public const string GreenCheck16 = "GreenCheck16";

        public const string HardDriveIcon16 = "HardDriveIcon16";

        public const string HelpIcon16 = "HelpIcon16";

        /// <summary>
        /// This is the only field in the class whose value ends in 64. Nothing else in the list
        /// shares that suffix.
        /// </summary>
        public const string HelpIcon64 = "HelpIcon64";

        /// <summary>
        /// The value gets an underscore as well: HistoryIcon16 maps to "History_Icon16".
        /// </summary>
        public const string HistoryIcon16 = "History_Icon16";

        public const string ImportIcon16 = "ImportIcon16";

        public const string ImportIcon32 = "ImportIcon32";

        /// <summary>
        /// The suffix 9 appears on six fields: the Delete, Error, Info, ObjectInspectorDrillDown,
        /// Processed and Warning icons. Each of these also has a field ending in 16, except
        /// ObjectInspectorDrillDownIcon9.
        /// </summary>
        public const string InfoIcon16 = "InfoIcon16";

        public const string InfoIcon9 = "InfoIcon9";

        public const string InspectorIcon16 = "InspectorIcon16";

        public const string LayerManagerAddLayerIcon16 = "LayerManagerAddLayerIcon16";

        public const string LayerManagerIcon16 = "LayerManagerIcon16";

        public const string LayerManagerLayerExportIcon16 = "LayerManagerLayerExportIcon16";

        public const string LayerManagerLayerFreezeIcon16 = "LayerManagerLayerFreezeIcon16";

        public const string LayerManagerLayerLockedIcon16 = "LayerManagerLayerLockedIcon16";

        public const string LayerManagerLayerNotExportIcon16 = "LayerManagerLayerNotExportIcon16";

        public const string LayerManagerLayerNotPlotIcon16 = "LayerManagerLayerNotPlotIcon16";

        public const string LayerManagerLayerOffIcon16 = "LayerManagerLayerOffIcon16";

        public const string LayerManagerLayerOnIcon16 = "LayerManagerLayerOnIcon16";

        public const string LayerManagerLayerPlotIcon16 = "LayerManagerLayerPlotIcon16";

        /// <summary>
        /// The words in the value appear in a different order from the name.
        /// LayerManagerLayerStatusOffIcon16 yields "LayerManagerLayerStatusIconOff16", with "Icon"
        /// moved before "Off". The other LayerManagerLayer values keep the name's order.
        /// </summary>
        public const string LayerManagerLayerStatusOffIcon16 = "LayerManagerLayerStatusIconOff16";

        /// <summary>
        /// This field follows the same reordering as the one above, giving
        /// "LayerManagerLayerStatusIconOn16". It sorts after the Off field because "Of" precedes
        /// "On", since 'f' (0x66) is lower than 'n' (0x6E).
        /// </summary>
        public const string LayerManagerLayerStatusOnIcon16 = "LayerManagerLayerStatusIconOn16";

        public const string LayerManagerLayerUnLockedIcon16 = "LayerManagerLayerUnLockedIcon16";

        public const string LayerManagerRemoveLayerIcon16 = "LayerManagerRemoveLayerIcon16";

        /// <summary>
        /// "LayersIcon16" comes after every "LayerManager" name because, after the shared "Layer",
        /// 'M' (0x4D) is lower than 's' (0x73).
        /// </summary>
        public const string LayersIcon16 = "LayersIcon16";

        /// <summary>
        /// This name and RibbonDialogLauncherAsset are the only two ending in "Asset". Neither has
        /// a numeric suffix.
        /// </summary>
        public const string LogoAsset = "LogoAsset";

        public const string NavigatorIcon16 = "NavigatorIcon16";

        public const string NetworkDriveIcon16 = "NetworkDriveIcon16";

        public const string NewIcon16 = "NewIcon16";

        public const string NewProjectIcon16 = "NewProjectIcon16";

        public const string NoImageIcon16 = "NoImageIcon16";

        /// <summary>
        /// The value is the four-character text "None". It is not null and not empty, so
        /// string.IsNullOrEmpty returns false for it. Nothing in this class gives it any meaning
        /// different from the other constants.
        /// </summary>
        public const string None = "None";

        /// <summary>
        /// The ObjectInspector names mix endings: some "…TabIcon16" names stand beside "…TabIcon32"
        /// names with different middle words. Only ScanningTab has both a 16 and a 32 field under
        /// exactly the same stem.
        /// </summary>
        public const string ObjectInspectorAdjustmentControlsTabIcon32 = "ObjectInspectorAdjustmentControlsTabIcon32";

        public const string ObjectInspectorAdjustmentObservationsTabIcon32 = "ObjectInspectorAdjustmentObservationsTabIcon32";

        public const string ObjectInspectorAdjustmentResultsTabIcon32 = "ObjectInspectorAdjustmentResultsTabIcon32";

        public const string ObjectInspectorAdjustmentTabIcon16 = "ObjectInspectorAdjustmentTabIcon16";

        public const string ObjectInspectorAreasTabIcon32 = "ObjectInspectorAreasTabIcon32";

        public const string ObjectInspectorCodingCodesIcon32 = "ObjectInspectorCodingCodesIcon32";

        public const string ObjectInspectorCodingFieldCodesIcon32 = "ObjectInspectorCodingFieldCodesIcon32";

        public const string ObjectInspectorCodingTabIcon16 = "ObjectInspectorCodingTabIcon16";

        public const string ObjectInspectorDrillDownIcon9 = "ObjectInspectorDrillDownIcon9";

        public const string ObjectInspectorFeatureTabIcon16 = "ObjectInspectorFeatureTabIcon16";

        public const string ObjectInspectorGNSSTabIcon32 = "ObjectInspectorGNSSTabIcon32";

        public const string ObjectInspectorImagingGeoreferencedImagesTabIcon32 = "ObjectInspectorImagingGeoreferencedImagesTabIcon32";

        public const string ObjectInspectorImagingImagesTabIcon32 = "ObjectInspectorImagingImagesTabIcon32";

        public const string ObjectInspectorImagingTabIcon16 = "ObjectInspectorImagingTabIcon16";

        public const string ObjectInspectorLevelTabIcon32 = "ObjectInspectorLevelTabIcon32";

        public const string ObjectInspectorLinesTabIcon32 = "ObjectInspectorLinesTabIcon32";

        public const string ObjectInspectorMainTabIcon16 = "ObjectInspectorMainTabIcon16";

        public const string ObjectInspectorPointsTabIcon32 = "ObjectInspectorPointsTabIcon32";

        public const string ObjectInspectorProcessingTabIcon16 = "ObjectInspectorProcessingTabIcon16";

        public const string ObjectInspectorScanningTabIcon16 = "ObjectInspectorScanningTabIcon16";

        /// <summary>
        /// This field and ObjectInspectorScanningTabIcon16 form a true pair that differs only in
        /// the digits. The fields after them sort later because 'I' (0x49) is lower than 'S'
        /// (0x53), and "ScanGroups" then precedes "Scans" because 'G' (0x47) is lower than 's'
        /// (0x73).
        /// </summary>
        public const string ObjectInspectorScanningTabIcon32 = "ObjectInspectorScanningTabIcon32";

        public const string ObjectInspectorScanningTabScanGroupsIcon32 = "ObjectInspectorScanningTabScanGroupsIcon32";

        public const string ObjectInspectorScanningTabScansIcon32 = "ObjectInspectorScanningTabScansIcon32";

        public const string ObjectInspectorSurfaceTabIcon16 = "ObjectInspectorSurfaceTabIcon16";

        public const string ObjectInspectorSurfacesTabIcon32 = "ObjectInspectorSurfacesTabIcon32";

        /// <summary>
        /// The capitalised "TPS" sorts before the following "ToolBar" names because 'P' (0x50) is
        /// lower than 'o' (0x6F). Upper-case letters always precede lower-case ones in ordinal
        /// order.
        /// </summary>
        public const string ObjectInspectorTPSTabIcon32 = "ObjectInspectorTPSTabIcon32";

        /// <summary>
        /// These four ToolBar names carry no numeric suffix, so they stand outside the 16/32
        /// pairing.
        /// </summary>
        public const string ObjectInspectorToolBarShowDetails = "ObjectInspectorToolBarShowDetails";

        public const string ObjectInspectorToolBarShowThumbnails = "ObjectInspectorToolBarShowThumbnails";

        public const string ObjectInspectorToolBarToggleViewClose = "ObjectInspectorToolBarToggleViewClose";

        public const string ObjectInspectorToolBarToggleViewOpen = "ObjectInspectorToolBarToggleViewOpen";

        public const string OpenCodeManager16 = "OpenCodeManager16";

        /// <summary>
        /// The name is used as it stands. It precedes "OpenFlyout16" because, after "OpenFly", 'O'
        /// (0x4F) is lower than 'o' (0x6F).
        /// </summary>
        public const string OpenFlyOutSelectTechnicalPointhIcon16 = "OpenFlyOutSelectTechnicalPointhIcon16";

        public const string OpenFlyout16 = "OpenFlyout16";

        public const string OpenInstrumentSetupWizard16 = "OpenInstrumentSetupWizard16";

        public const string OpenSetsOfAnglesWizard16 = "OpenSetsOfAnglesWizard16";

        public const string OpenTraverseWizard16 = "OpenTraverseWizard16";

        public const string PickIcon16 = "PickIcon16";

        public const string PinIcon16 = "PinIcon16";

        public const string PreviewIcon16 = "PreviewIcon16";

        public const string PrintIcon16 = "PrintIcon16";

        public const string PrintPreviewIcon16 = "PrintPreviewIcon16";

        public const string ProcessedIcon16 = "ProcessedIcon16";

        public const string ProcessedIcon9 = "ProcessedIcon9";

        public const string ProjectNavigatorArchiveExportedFilesIcon16 = "ProjectNavigatorArchiveExportedFilesIcon16";

        public const string ProjectNavigatorArchiveOpenContainingFolderIcon16 = "ProjectNavigatorArchiveOpenContainingFolderIcon16";

        public const string ProjectNavigatorArchiveOpenReportIcon16 = "ProjectNavigatorArchiveOpenReportIcon16";

        public const string ProjectNavigatorArchiveReportsIcon16 = "ProjectNavigatorArchiveReportsIcon16";

        public const string ProjectNavigatorAreaIcon16 = "ProjectNavigatorAreaIcon16";

        public const string ProjectNavigatorDataSourceAsciiIcon16 = "ProjectNavigatorDataSourceAsciiIcon16";

        public const string ProjectNavigatorDataSourceDbxIcon16 = "ProjectNavigatorDataSourceDbxIcon16";

        public const string ProjectNavigatorDataSourceDnaXmlIcon16 = "ProjectNavigatorDataSourceDnaXmlIcon16";

        public const string ProjectNavigatorDataSourceDwgIcon16 = "ProjectNavigatorDataSourceDwgIcon16";

        public const string ProjectNavigatorDataSourceDxfIcon16 = "ProjectNavigatorDataSourceDxfIcon16";

        /// <summary>
        /// Unlike the DataSource names around it, this one stops at "Icon" with no number after it.
        /// It still sorts after "…DxfIcon16" because 'D' is lower than 'E'.
        /// </summary>
        public const string ProjectNavigatorDataSourceE57Icon = "ProjectNavigatorDataSourceE57Icon";

        public const string ProjectNavigatorDataSourceFlexlineXmlIcon16 = "ProjectNavigatorDataSourceFlexlineXmlIcon16";

        public const string ProjectNavigatorDataSourceHeXmlIcon16 = "ProjectNavigatorDataSourceHeXmlIcon16";

        /// <summary>
        /// The bare "ProjectNavigatorDataSourceIcon16" sits among the format-specific names. After
        /// "DataSource", its 'I' sorts between 'H' (HeXml) and 'L' (LandXml).
        /// </summary>
        public const string ProjectNavigatorDataSourceIcon16 = "ProjectNavigatorDataSourceIcon16";

        public const string ProjectNavigatorDataSourceLandXmlIcon16 = "ProjectNavigatorDataSourceLandXmlIcon16";

        public const string ProjectNavigatorDataSourcePtsIcon16 = "ProjectNavigatorDataSourcePtsIcon16";

        public const string ProjectNavigatorDataSourcePtxIcon16 = "ProjectNavigatorDataSourcePtxIcon16";

        public const string ProjectNavigatorDataSourceSdbIcon16 = "ProjectNavigatorDataSourceSdbIcon16";

        public const string ProjectNavigatorDataSourceShapeFileIcon16 = "ProjectNavigatorDataSourceShapeFileIcon16";

        public const string ProjectNavigatorDataSourceSkiAsciiIcon16 = "ProjectNavigatorDataSourceSkiAsciiIcon16";

        public const string ProjectNavigatorDataSourceUnknownIcon16 = "ProjectNavigatorDataSourceUnknownIcon16";

        public const string ProjectNavigatorDataSourceUserEnteredIcon16 = "ProjectNavigatorDataSourceUserEnteredIcon16";

        public const string ProjectNavigatorDataSourceXyzIcon16 = "ProjectNavigatorDataSourceXyzIcon16";

        /// <summary>
        /// "ImageCS" precedes "ImageIcon16" because 'C' is lower than 'I'. Each of the following
        /// "Image…" variants keeps a separate value.
        /// </summary>
        public const string ProjectNavigatorImageCSIcon16 = "ProjectNavigatorImageCSIcon16";

        public const string ProjectNavigatorImageIcon16 = "ProjectNavigatorImageIcon16";

        public const string ProjectNavigatorImagePanoramaIcon16 = "ProjectNavigatorImagePanoramaIcon16";

        public const string ProjectNavigatorImageTSIcon16 = "ProjectNavigatorImageTSIcon16";

        /// <summary>
        /// "ProjectNavigatorImagesIcon16" follows "…ImageTSIcon16", because after "Image" the
        /// characters 'T' (0x54) and 's' (0x73) are compared.
        /// </summary>
        public const string ProjectNavigatorImagesIcon16 = "ProjectNavigatorImagesIcon16";

        public const string ProjectNavigatorLineAreaIcon16 = "ProjectNavigatorLineAreaIcon16";

        public const string ProjectNavigatorLineIcon16 = "ProjectNavigatorLineIcon16";

        public const string ProjectNavigatorPointIcon16 = "ProjectNavigatorPointIcon16";

        public const string ProjectNavigatorPointsIcon16 = "ProjectNavigatorPointsIcon16";

        public const string ProjectNavigatorScanGroupIcon16 = "ProjectNavigatorScanGroupIcon16";

        public const string ProjectNavigatorScanGroupNodeIcon16 = "ProjectNavigatorScanGroupNodeIcon16";

        public const string ProjectNavigatorScanIcon16 = "ProjectNavigatorScanIcon16";

        public const string ProjectNavigatorSetsOfAnglesIcon16 = "ProjectNavigatorSetsOfAnglesIcon16";

        public const string ProjectNavigatorSetupDeletedIcon16 = "ProjectNavigatorSetupDeletedIcon16";

        public const string ProjectNavigatorSetupIcon16 = "ProjectNavigatorSetupIcon16";

        public const string ProjectNavigatorShapeFileIcon16 = "ProjectNavigatorShapeFileIcon16";

        public const string ProjectNavigatorSurfaceIcon16 = "ProjectNavigatorSurfaceIcon16";

        public const string ProjectNavigatorSurfacesIcon16 = "ProjectNavigatorSurfacesIcon16";

        /// <summary>
        /// The next 35 fields share the prefix "ProjectNavigatorTechnicalPointPointRole". They are
        /// ordered ordinally by the part after that prefix, which runs from Adjusted to
        /// UserEntered.
        /// </summary>
        public const string ProjectNavigatorTechnicalPointDeletedIcon16 = "ProjectNavigatorTechnicalPointDeletedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedLeastSquareIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedLeastSquareIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleAdjustedTraverseIcon16 = "ProjectNavigatorTechnicalPointPointRoleAdjustedTraverseIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleAutomaticIcon16 = "ProjectNavigatorTechnicalPointPointRoleAutomaticIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleAveragedIcon16 = "ProjectNavigatorTechnicalPointPointRoleAveragedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleCalculatedIcon16 = "ProjectNavigatorTechnicalPointPointRoleCalculatedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleControlFixed1DIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlFixed1DIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleControlFixed2DIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlFixed2DIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleControlFixed3DIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlFixed3DIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleControlIcon16 = "ProjectNavigatorTechnicalPointPointRoleControlIcon16";

        /// <summary>
        /// The GNSS role names combine Code, Float and Phase with the endings "MeasuredPP" and
        /// "MeasuredRTK". Each combination is a separate field with a distinct value.
        /// </summary>
        public const string ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredPPIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSCodeMeasuredRTKIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredPPIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSFloatMeasuredRTKIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredPostProcessedIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredPostProcessedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSMeasuredRTKIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredPPIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredRTKIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSPhaseMeasuredRTKIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleGNSSSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleGNSSSetupIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleLevelMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleLevelMeasuredIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleLevelSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleLevelSetupIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleMeasuredIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleNavigatedIcon16 = "ProjectNavigatorTechnicalPointPointRoleNavigatedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleOffsetIcon16 = "ProjectNavigatorTechnicalPointPointRoleOffsetIcon16";

        /// <summary>
        /// "SPP" precedes "Scanned" because 'P' (0x50) is lower than 'c' (0x63). Both entries start
        /// with 'S', yet the capitalised one sorts first.
        /// </summary>
        public const string ProjectNavigatorTechnicalPointPointRoleSPPIcon16 = "ProjectNavigatorTechnicalPointPointRoleSPPIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleScannedIcon16 = "ProjectNavigatorTechnicalPointPointRoleScannedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleSetupIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReducedIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReducedIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorlessIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSMeasuredReflectorlessIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleTPSSetupIcon16 = "ProjectNavigatorTechnicalPointPointRoleTPSSetupIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleUnknownIcon16 = "ProjectNavigatorTechnicalPointPointRoleUnknownIcon16";

        public const string ProjectNavigatorTechnicalPointPointRoleUserEnteredIcon16 = "ProjectNavigatorTechnicalPointPointRoleUserEnteredIcon16";

        public const string ProjectNavigatorTpsMeasurementIcon16 = "ProjectNavigatorTpsMeasurementIcon16";

        /// <summary>
        /// These names spell "Tps" in mixed case, while the role names above use "TPS".
        /// Case-sensitive comparison keeps the two families distinct, and ordinal order places
        /// "Te…" names before "Tp…" names.
        /// </summary>
        public const string ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementIcon16 = "ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementIcon16";

        public const string ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementNoReflectorIcon16 = "ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementNoReflectorIcon16";

        public const string ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementReflectorIcon16 = "ProjectNavigatorTpsMeasurementIsSetupObservationMeasurementReflectorIcon16";

        public const string ProjectNavigatorTransformationSetIcon16 = "ProjectNavigatorTransformationSetIcon16";

        public const string ProjectNavigatorTraverseIcon16 = "ProjectNavigatorTraverseIcon16";

        public const string ProjectNavigatorTraversesIcon16 = "ProjectNavigatorTraversesIcon16";

        /// <summary>
        /// "Properties…" precedes "PropertyGrid…" because, after "Propert", 'i' (0x69) is lower
        /// than 'y' (0x79).
        /// </summary>
        public const string PropertiesAttachCoordinateSystemIcon16 = "PropertiesAttachCoordinateSystemIcon16";

        public const string PropertiesExportToGlobalIcon16 = "PropertiesExportToGlobalIcon16";

        public const string PropertyGridIcon16 = "PropertyGridIcon16";

        public const string RecentIcon16 = "RecentIcon16";

        /// <summary>
        /// "RedFlag16" sits between "RecentIcon16" and "RedoIcon16". "Rec" precedes "Red", and
        /// within "Red…" the 'F' (0x46) precedes the 'o' (0x6F).
        /// </summary>
        public const string RedFlag16 = "RedFlag16";

        public const string RedoIcon16 = "RedoIcon16";

        public const string RefreshIcon16 = "RefreshIcon16";

        public const string RibbonDialogLauncherAsset = "RibbonDialogLauncherAsset";

        public const string RibbonRemoveIcon16 = "RibbonRemoveIcon16";

        public const string RibbonRemoveIcon32 = "RibbonRemoveIcon32";

        public const string RibbonSaveIcon16 = "RibbonSaveIcon16";

        public const string RibbonSaveIcon32 = "RibbonSaveIcon32";

        /// <summary>
        /// Ribbon names follow the shape RibbonTab, tab word, Group, group word, then an optional
        /// Button plus button word, then Icon and a number. Here that reads as tab Adjustments,
        /// group Adjustment, button ComputeLoops, number 16. Group-level names leave out the Button
        /// segment.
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

        /// <summary>
        /// The group-level name follows all of its Button names because 'B' (0x42) is lower than
        /// 'I' (0x49) at the point where they differ.
        /// </summary>
        public const string RibbonTabAdjustmentsGroupAdjustmentIcon32 = "RibbonTabAdjustmentsGroupAdjustmentIcon32";

        public const string RibbonTabAdjustmentsGroupReportsIcon32 = "RibbonTabAdjustmentsGroupReportsIcon32";

        public const string RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon16";

        public const string RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonAdvancedTerrestrialIcon32";

        public const string RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon16";

        public const string RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonCoordianteSystemIcon32";

        /// <summary>
        /// Only a 16 field is declared for this GNSS Settings button, and likewise for Level and
        /// TPS. General, AdvancedTerrestrial, CoordianteSystem and TestCriterias have both 16 and
        /// 32 fields.
        /// </summary>
        public const string RibbonTabAdjustmentsGroupSettingsButtonGNSSIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonGNSSIcon16";

        /// <summary>
        /// "GNSSIcon16" precedes "GeneralIcon16" because 'N' (0x4E) is lower than 'e' (0x65). This
        /// again reflects case-sensitive ordering.
        /// </summary>
        public const string RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon16";

        public const string RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonGeneralIcon32";

        public const string RibbonTabAdjustmentsGroupSettingsButtonLevelIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonLevelIcon16";

        public const string RibbonTabAdjustmentsGroupSettingsButtonTPSIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonTPSIcon16";

        public const string RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon16 = "RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon16";

        public const string RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon32 = "RibbonTabAdjustmentsGroupSettingsButtonTestCriteriasIcon32";

        public const string RibbonTabAdjustmentsGroupSettingsIcon32 = "RibbonTabAdjustmentsGroupSettingsIcon32";

        /// <summary>
        /// Features, Home, Processing, Scanning and Surfaces each declare their own Edit/Delete
        /// pair with distinct values. A value therefore identifies which tab's entry is meant.
        /// </summary>
        public const string RibbonTabFeaturesGroupEditButtonDeleteIcon16 = "RibbonTabFeaturesGroupEditButtonDeleteIcon16";

        public const string RibbonTabFeaturesGroupEditButtonDeleteIcon32 = "RibbonTabFeaturesGroupEditButtonDeleteIcon32";

        public const string RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon16 = "RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon16";

        public const string RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon32 = "RibbonTabFeaturesGroupEditButtonOpenCodeManagerIcon32";

        public const string RibbonTabFeaturesGroupEditButtonRemoveIcon16 = "RibbonTabFeaturesGroupEditButtonRemoveIcon16";

        public const string RibbonTabFeaturesGroupEditButtonRemoveIcon32 = "RibbonTabFeaturesGroupEditButtonRemoveIcon32";

        public const string RibbonTabFeaturesGroupEditIcon32 = "RibbonTabFeaturesGroupEditIcon32";

        public const string RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon16 = "RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon16";

        public const string RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon32 = "RibbonTabFeaturesGroupPointLineAreaButtonNewPointIcon32";

        /// <summary>
        /// The value does not follow the name. RibbonTabFeaturesGroupPointLineAreaIcon32 yields
        /// "RibbonTabFeaturesGroupSurfaceIcon32". That string also differs from the value of
        /// RibbonTabSurfacesGroupSurfaceIcon32 ("RibbonTabSurfacesGroupSurfaceIcon32"), so the two
        /// fields are not aliases of one another.
        /// </summary>
        public const string RibbonTabFeaturesGroupPointLineAreaIcon32 = "RibbonTabFeaturesGroupSurfaceIcon32";

        /// <summary>
        /// Swapping 16 for 32 in this value gives "…CogoButtonMeasurePointToPointIcon32", which
        /// equals no value in this class. The matching 32 field two lines down uses a different
        /// string.
        /// </summary>
        public const string RibbonTabHomeGroupCogoButtonMeasurePointToPointIcon16 = "RibbonTabHomeGroupCogoButtonMeasurePointToPointIcon16";

        public const string RibbonTabHomeGroupCogoIcon32 = "RibbonTabHomeGroupCogoIcon32";

        /// <summary>
        /// The value "RibbonTabHomeGroupCogoButtonMeasurePointToPointIco32" adds "Button" and ends
        /// in "Ico32", neither of which the field name has. Any entry matched by value has to use
        /// this exact text.
        /// </summary>
        public const string RibbonTabHomeGroupCogoMeasurePointToPointIcon32 = "RibbonTabHomeGroupCogoButtonMeasurePointToPointIco32";

        public const string RibbonTabHomeGroupDataButtonExportIcon16 = "RibbonTabHomeGroupDataButtonExportIcon16";

        public const string RibbonTabHomeGroupDataButtonExportIcon32 = "RibbonTabHomeGroupDataButtonExportIcon32";

        public const string RibbonTabHomeGroupDataButtonImportIcon16 = "RibbonTabHomeGroupDataButtonImportIcon16";

        public const string RibbonTabHomeGroupDataButtonImportIcon32 = "RibbonTabHomeGroupDataButtonImportIcon32";

        public const string RibbonTabHomeGroupDataButtonReportsIcon16 = "RibbonTabHomeGroupDataButtonReportsIcon16";

        public const string RibbonTabHomeGroupDataButtonReportsIcon32 = "RibbonTabHomeGroupDataButtonReportsIcon32";

        public const string RibbonTabHomeGroupDataIcon32 = "RibbonTabHomeGroupDataIcon32";

        /// <summary>
        /// The Home tab's Delete pair is separate from the plain DeleteIcon16 and DeleteIcon32
        /// fields. Their values differ, so they never compare equal.
        /// </summary>
        public const string RibbonTabHomeGroupEditButtonDeleteIcon16 = "RibbonTabHomeGroupEditButtonDeleteIcon16";

        public const string RibbonTabHomeGroupEditButtonDeleteIcon32 = "RibbonTabHomeGroupEditButtonDeleteIcon32";

        public const string RibbonTabHomeGroupEditIcon32 = "RibbonTabHomeGroupEditIcon32";

        public const string RibbonTabHomeGroupLayersButtonLayerManagerIcon16 = "RibbonTabHomeGroupLayersButtonLayerManagerIcon16";

        public const string RibbonTabHomeGroupLayersButtonLayerManagerIcon32 = "RibbonTabHomeGroupLayersButtonLayerManagerIcon32";

        public const string RibbonTabHomeGroupLayersIcon32 = "RibbonTabHomeGroupLayersIcon32";

        public const string RibbonTabHomeGroupNewButtonAreaIcon16 = "RibbonTabHomeGroupNewButtonAreaIcon16";

        public const string RibbonTabHomeGroupNewButtonAreaIcon32 = "RibbonTabHomeGroupNewButtonAreaIcon32";

        public const string RibbonTabHomeGroupNewButtonLineIcon16 = "RibbonTabHomeGroupNewButtonLineIcon16";

        public const string RibbonTabHomeGroupNewButtonLineIcon32 = "RibbonTabHomeGroupNewButtonLineIcon32";

        public const string RibbonTabHomeGroupNewButtonObservationIcon16 = "RibbonTabHomeGroupNewButtonObservationIcon16";

        public const string RibbonTabHomeGroupNewButtonObservationIcon32 = "RibbonTabHomeGroupNewButtonObservationIcon32";

        public const string RibbonTabHomeGroupNewButtonPointIcon16 = "RibbonTabHomeGroupNewButtonPointIcon16";

        public const string RibbonTabHomeGroupNewButtonPointIcon32 = "RibbonTabHomeGroupNewButtonPointIcon32";

        public const string RibbonTabHomeGroupNewButtonStationIcon16 = "RibbonTabHomeGroupNewButtonStationIcon16";

        public const string RibbonTabHomeGroupNewButtonStationIcon32 = "RibbonTabHomeGroupNewButtonStationIcon32";

        public const string RibbonTabHomeGroupNewIcon32 = "RibbonTabHomeGroupNewIcon32";

        public const string RibbonTabImagingGroupImagesButtonLinkImageIcon16 = "RibbonTabImagingGroupImagesButtonLinkImageIcon16";

        public const string RibbonTabImagingGroupImagesButtonLinkImageIcon32 = "RibbonTabImagingGroupImagesButtonLinkImageIcon32";

        public const string RibbonTabImagingGroupImagesButtonUnLinkImageIcon16 = "RibbonTabImagingGroupImagesButtonUnLinkImageIcon16";

        public const string RibbonTabImagingGroupImagesButtonUnLinkImageIcon32 = "RibbonTabImagingGroupImagesButtonUnLinkImageIcon32";

        public const string RibbonTabImagingGroupImagesIcon32 = "RibbonTabImagingGroupImagesIcon32";

        public const string RibbonTabProcessingGroupEditButtonDeleteIcon16 = "RibbonTabProcessingGroupEditButtonDeleteIcon16";

        public const string RibbonTabProcessingGroupEditButtonDeleteIcon32 = "RibbonTabProcessingGroupEditButtonDeleteIcon32";

        public const string RibbonTabProcessingGroupEditIcon32 = "RibbonTabProcessingGroupEditIcon32";

        public const string RibbonTabProcessingGroupSetsButtonNewSetsIcon16 = "RibbonTabProcessingGroupSetsButtonNewSetsIcon16";

        public const string RibbonTabProcessingGroupSetsButtonNewSetsIcon32 = "RibbonTabProcessingGroupSetsButtonNewSetsIcon32";

        public const string RibbonTabProcessingGroupSetsIcon32 = "RibbonTabProcessingGroupSetsIcon32";

        public const string RibbonTabProcessingGroupTPSButtonObservationIcon16 = "RibbonTabProcessingGroupTPSButtonObservationIcon16";

        public const string RibbonTabProcessingGroupTPSButtonObservationIcon32 = "RibbonTabProcessingGroupTPSButtonObservationIcon32";

        public const string RibbonTabProcessingGroupTPSButtonPointIcon16 = "RibbonTabProcessingGroupTPSButtonPointIcon16";

        public const string RibbonTabProcessingGroupTPSButtonPointIcon32 = "RibbonTabProcessingGroupTPSButtonPointIcon32";

        public const string RibbonTabProcessingGroupTPSButtonStationIcon16 = "RibbonTabProcessingGroupTPSButtonStationIcon16";

        public const string RibbonTabProcessingGroupTPSButtonStationIcon32 = "RibbonTabProcessingGroupTPSButtonStationIcon32";

        public const string RibbonTabProcessingGroupTPSIcon32 = "RibbonTabProcessingGroupTPSIcon32";

        public const string RibbonTabProcessingGroupTraverseButtonNewTraverseIcon16 = "RibbonTabProcessingGroupTraverseButtonNewTraverseIcon16";

        public const string RibbonTabProcessingGroupTraverseButtonNewTraverseIcon32 = "RibbonTabProcessingGroupTraverseButtonNewTraverseIcon32";

        public const string RibbonTabProcessingGroupTraverseIcon32 = "RibbonTabProcessingGroupTraverseIcon32";

        public const string RibbonTabScanningGroupEditButtonDeleteIcon16 = "RibbonTabScanningGroupEditButtonDeleteIcon16";

        public const string RibbonTabScanningGroupEditButtonDeleteIcon32 = "RibbonTabScanningGroupEditButtonDeleteIcon32";

        public const string RibbonTabScanningGroupEditIcon32 = "RibbonTabScanningGroupEditIcon32";

        /// <summary>
        /// The Scanning ScanGroups names nearly all come in 16/32 pairs under one Button word, from
        /// AddToScanGroup to RemoveFromScanGroup. The group-level "…ScanGroupsIcon32" name comes
        /// after them.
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

        public const string RibbonTabScanningGroupViewButtonColorModeIntensityIcon16 = "RibbonTabScanningGroupViewButtonColorModeIntensityIcon16";

        public const string RibbonTabScanningGroupViewButtonColorModeIntensityIcon32 = "RibbonTabScanningGroupViewButtonColorModeIntensityIcon32";

        public const string RibbonTabScanningGroupViewButtonColorModeRgbIcon16 = "RibbonTabScanningGroupViewButtonColorModeRgbIcon16";

        public const string RibbonTabScanningGroupViewButtonColorModeRgbIcon32 = "RibbonTabScanningGroupViewButtonColorModeRgbIcon32";

        public const string RibbonTabScanningGroupViewButtonColorModeSingleColorIcon16 = "RibbonTabScanningGroupViewButtonColorModeSingleColorIcon16";

        public const string RibbonTabScanningGroupViewButtonColorModeSingleColorIcon32 = "RibbonTabScanningGroupViewButtonColorModeSingleColorIcon32";

        public const string RibbonTabScanningGroupViewButtonColorModeSnrIcon16 = "RibbonTabScanningGroupViewButtonColorModeSnrIcon16";

        public const string RibbonTabScanningGroupViewButtonColorModeSnrIcon32 = "RibbonTabScanningGroupViewButtonColorModeSnrIcon32";

        /// <summary>
        /// Character order, not numeric order, arranges the filter names. "Filter100Icon16"
        /// precedes "Filter10Icon16" because the next character after "Filter10" is '0' (0x30) in
        /// one and 'I' (0x49) in the other. The sequence therefore runs 100, 10, 25, 50, 75, then
        /// the bare Filter.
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

        /// <summary>
        /// The name without a number follows "Filter75", because '7' (0x37) is lower than 'I'
        /// (0x49). Every digit sorts before every letter.
        /// </summary>
        public const string RibbonTabScanningGroupViewButtonFilterIcon16 = "RibbonTabScanningGroupViewButtonFilterIcon16";

        public const string RibbonTabScanningGroupViewButtonFilterIcon32 = "RibbonTabScanningGroupViewButtonFilterIcon32";

        public const string RibbonTabScanningGroupViewIcon32 = "RibbonTabScanningGroupViewIcon32";

        public const string RibbonTabSurfacesGroupEditButtonDeleteIcon16 = "RibbonTabSurfacesGroupEditButtonDeleteIcon16";

        public const string RibbonTabSurfacesGroupEditButtonDeleteIcon32 = "RibbonTabSurfacesGroupEditButtonDeleteIcon32";

        public const string RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon16 = "RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon16";

        public const string RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon32 = "RibbonTabSurfacesGroupEditButtonRemoveFromSurfaceIcon32";

        public const string RibbonTabSurfacesGroupEditIcon32 = "RibbonTabSurfacesGroupEditIcon32";

        public const string RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon16 = "RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon16";

        public const string RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon32 = "RibbonTabSurfacesGroupSurfaceButtonAddToSurfaceIcon32";

        public const string RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon16 = "RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon16";

        public const string RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon32 = "RibbonTabSurfacesGroupSurfaceButtonNewSurfaceIcon32";

        public const string RibbonTabSurfacesGroupSurfaceIcon32 = "RibbonTabSurfacesGroupSurfaceIcon32";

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
        /// "SaveAsIcon16" and "SaveIcon16" are distinct from "RibbonSaveIcon16". Each carries its
        /// own value.
        /// </summary>
        public const string SaveAsIcon16 = "SaveAsIcon16";

        public const string SaveIcon16 = "SaveIcon16";

        public const string SearchTextBoxIcon16 = "SearchTextBoxIcon16";

        public const string SendToIcon32 = "SendToIcon32";

        public const string SortAzIcon16 = "SortAzIcon16";

        public const string SortNew2OldIcon16 = "SortNew2OldIcon16";

        public const string SortOld2NewIcon16 = "SortOld2NewIcon16";

        public const string SortZaIcon16 = "SortZaIcon16";

        /// <summary>
        /// "SproutProjectActiveDocumentIcon32" precedes "SproutProjectDocumentIcon32" because 'A'
        /// is lower than 'D'. Both come after the "Sort…" names because 'o' is lower than 'p'.
        /// </summary>
        public const string SproutProjectActiveDocumentIcon32 = "SproutProjectActiveDocumentIcon32";

        public const string SproutProjectDocumentIcon32 = "SproutProjectDocumentIcon32";

        public const string TransparentIcon16 = "TransparentIcon16";

        public const string UndoIcon16 = "UndoIcon16";

        /// <summary>
        /// Names beginning "ViewStrip" followed by a digit come before those followed by a letter.
        /// "ViewStrip2D…" and "ViewStrip3D…" therefore lead, ahead of "ViewStripBack…".
        /// </summary>
        public const string ViewStrip2DPlanViewIcon16 = "ViewStrip2DPlanViewIcon16";

        public const string ViewStrip3DClampedIcon16 = "ViewStrip3DClampedIcon16";

        public const string ViewStrip3DIcon16 = "ViewStrip3DIcon16";

        public const string ViewStripBackIcon16 = "ViewStripBackIcon16";

        public const string ViewStripBottomIcon16 = "ViewStripBottomIcon16";

        /// <summary>
        /// The all-capital "CSYS" sorts before "Front" because 'C' is lower than 'F'.
        /// </summary>
        public const string ViewStripCSYSIcon16 = "ViewStripCSYSIcon16";

        public const string ViewStripFrontIcon16 = "ViewStripFrontIcon16";

        public const string ViewStripLeftIcon16 = "ViewStripLeftIcon16";

        public const string ViewStripNeIsometricIcon16 = "ViewStripNeIsometricIcon16";

        public const string ViewStripNwIsometricIcon16 = "ViewStripNwIsometricIcon16";

        public const string ViewStripParallelIcon16 = "ViewStripParallelIcon16";

        public const string ViewStripPerspectiveIcon16 = "ViewStripPerspectiveIcon16";

        public const string ViewStripRightIcon16 = "ViewStripRightIcon16";

        public const string ViewStripSeIsometricIcon16 = "ViewStripSeIsometricIcon16";

        public const string ViewStripSwIsometricIcon16 = "ViewStripSwIsometricIcon16";

        public const string ViewStripTopIcon16 = "ViewStripTopIcon16";

        public const string ViewStripUnitsAngleIcon16 = "ViewStripUnitsAngleIcon16";

        public const string ViewStripUnitsDistanceIcon16 = "ViewStripUnitsDistanceIcon16";

        public const string WarningIcon16 = "WarningIcon16";

        public const string WarningIcon9 = "WarningIcon9";

        /// <summary>
        /// The Wizard names order as ArrowLeft, ArrowRight, AutoAdd, DoubleArrowLeft, Icon,
        /// PageCompleted, PageNotCompleted. "Arr" precedes "Aut" because 'r' (0x72) is lower than
        /// 'u' (0x75).
        /// </summary>
        public const string WizardArrowLeftIcon16 = "WizardArrowLeftIcon16";

        public const string WizardArrowRightIcon16 = "WizardArrowRightIcon16";

        public const string WizardAutoAddIcon16 = "WizardAutoAddIcon16";

        public const string WizardDoubleArrowLeftIcon16 = "WizardDoubleArrowLeftIcon16";

        public const string WizardIcon16 = "WizardIcon16";

        public const string WizardPageCompletedIcon16 = "WizardPageCompletedIcon16";

        public const string WizardPageNotCompletedIcon16 = "WizardPageNotCompletedIcon16";

        /// <summary>
        /// This is the ordinally greatest name in the class. A new field goes after it only if its
        /// name also compares greater than "ZoomIcon16"; otherwise it belongs at its ordinal
        /// position earlier in the list.
        /// </summary>
        public const string ZoomIcon16 = "ZoomIcon16";
    }
}
