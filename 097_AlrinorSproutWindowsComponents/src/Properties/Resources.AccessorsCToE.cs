namespace Alrinor.Sprout.Windows.Components.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Convert to arc.
        /// </summary>
        public static string ContextMenuItem_ConvertToArc {
            get {
                // Each accessor looks its text up by the literal key at every call and does not
                // cache the result. The text therefore follows the culture in effect at the moment
                // of the call. If no resource exists for that key in any culture of the fallback
                // chain, GetString returns null, so renaming a key here without renaming it in the
                // resource file yields a null label rather than a compile error.
                return ResourceManager.GetString("ContextMenuItem_ConvertToArc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert to line.
        /// </summary>
        public static string ContextMenuItem_ConvertToLine {
            get {
                // The key string must match the property name's entry in the resource file
                // exactly, including case. A mismatch compiles cleanly and only shows up as a null
                // text.
                return ResourceManager.GetString("ContextMenuItem_ConvertToLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert to spline.
        /// </summary>
        public static string ContextMenuItem_ConvertToSpline {
            get {
                return ResourceManager.GetString("ContextMenuItem_ConvertToSpline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy all ...
        /// </summary>
        public static string ContextMenuItem_CopyAllFromLayerToLibrary {
            // The resulting text ends in an ellipsis, which marks a menu item that opens further
            // input before acting. Translations should keep that ending so the item reads the same
            // way in every language.
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyAllFromLayerToLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy all points from this layer to library.
        /// </summary>
        public static string ContextMenuItem_CopyAllPointsFromLayerToLibrary {
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyAllPointsFromLayerToLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy from CAD.
        /// </summary>
        public static string ContextMenuItem_CopyFromCad {
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyFromCad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to Library.
        /// </summary>
        public static string ContextMenuItem_CopyPointsToLibrary {
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyPointsToLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to alignment library.
        /// </summary>
        public static string ContextMenuItem_CopyToAlignmentLibrary {
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyToAlignmentLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to library.
        /// </summary>
        public static string ContextMenuItem_CopyToLibrary {
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyToLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to road library.
        /// </summary>
        public static string ContextMenuItem_CopyToRoadLibrary {
            get {
                return ResourceManager.GetString("ContextMenuItem_CopyToRoadLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create GNSS VRS.
        /// </summary>
        public static string ContextMenuItem_CreateGNSSVRS {
            get {
                // The acronyms in the text are returned as stored, and translations are expected
                // to keep them.
                return ResourceManager.GetString("ContextMenuItem_CreateGNSSVRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        public static string ContextMenuItem_DataSource_TransformationSet_Report {
            get {
                // This key is separate from ContextMenuItem_Report and
                // ContextMenuItem_TransformationSet_Report even though all three currently read
                // Report. Keeping them apart lets each menu be translated differently, so callers
                // should not swap one key for another.
                return ResourceManager.GetString("ContextMenuItem_DataSource_TransformationSet_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string ContextMenuItem_Delete {
            get {
                return ResourceManager.GetString("ContextMenuItem_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Antenna....
        /// </summary>
        public static string ContextMenuItem_EditAntenna {
            get {
                return ResourceManager.GetString("ContextMenuItem_EditAntenna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height....
        /// </summary>
        public static string ContextMenuItem_EditAntennaHeight {
            get {
                return ResourceManager.GetString("ContextMenuItem_EditAntennaHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit staff correction.
        /// </summary>
        public static string ContextMenuItem_EditStaffCorrection {
            get {
                return ResourceManager.GetString("ContextMenuItem_EditStaffCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit standard deviation.
        /// </summary>
        public static string ContextMenuItem_EditStandardDeviation {
            get {
                return ResourceManager.GetString("ContextMenuItem_EditStandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of line.
        /// </summary>
        public static string ContextMenuItem_EndOfLine {
            get {
                return ResourceManager.GetString("ContextMenuItem_EndOfLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export to ELMENEX AI Pro Flight .....
        /// </summary>
        public static string ContextMenuItem_Export_To_ElmenexAiProFlight {
            get {
                // The label names an external target format and ends in an ellipsis, marking that
                // further input follows before the export runs.
                return ResourceManager.GetString("ContextMenuItem_Export_To_ElmenexAiProFlight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export to Alrinor GIS Global.
        /// </summary>
        public static string ContextMenuItem_Export_To_Global {
            get {
                return ResourceManager.GetString("ContextMenuItem_Export_To_Global", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert GNSS chain to baseline operations.
        /// </summary>
        public static string ContextMenuItem_ExtractBaselinesFromGNSSChain {
            get {
                return ResourceManager.GetString("ContextMenuItem_ExtractBaselinesFromGNSSChain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Point From Orientation.
        /// </summary>
        public static string ContextMenuItem_ImageGroup_Create_New_Point {
            get {
                return ResourceManager.GetString("ContextMenuItem_ImageGroup_Create_New_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge.
        /// </summary>
        public static string ContextMenuItem_ImageGroup_Merge {
            get {
                return ResourceManager.GetString("ContextMenuItem_ImageGroup_Merge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Image Viewer.
        /// </summary>
        public static string ContextMenuItem_ImageGroup_OpenViewer {
            get {
                return ResourceManager.GetString("ContextMenuItem_ImageGroup_OpenViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Join.
        /// </summary>
        public static string ContextMenuItem_Join {
            get {
                return ResourceManager.GetString("ContextMenuItem_Join", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Join to &apos;{0}&apos;.
        /// </summary>
        public static string ContextMenuItem_JoinLevelLine {
            // The text holds a composite format placeholder {0}, so callers must pass it through
            // string.Format with one argument. Every translation has to keep exactly that
            // placeholder, or formatting throws a FormatException at runtime.
            get {
                return ResourceManager.GetString("ContextMenuItem_JoinLevelLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Look at.
        /// </summary>
        public static string ContextMenuItem_LookAt {
            get {
                return ResourceManager.GetString("ContextMenuItem_LookAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move camera here.
        /// </summary>
        public static string ContextMenuItem_MoveCameraHere {
            get {
                return ResourceManager.GetString("ContextMenuItem_MoveCameraHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More....
        /// </summary>
        public static string ContextMenuItem_N_more {
            get {
                // The key name mentions N, but the looked-up text carries no placeholder. Passing
                // it to string.Format with a count has no effect unless the resource text itself
                // gains a {0}.
                return ResourceManager.GetString("ContextMenuItem_N_more", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New arc.
        /// </summary>
        public static string ContextMenuItem_New_Arc {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_Arc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Area.
        /// </summary>
        public static string ContextMenuItem_New_Area {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New cross section template.
        /// </summary>
        public static string ContextMenuItem_New_CrossSectionTemplate {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_CrossSectionTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New line.
        /// </summary>
        public static string ContextMenuItem_New_Line {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Material Layer.
        /// </summary>
        public static string ContextMenuItem_New_MaterialLayer {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_MaterialLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New point.
        /// </summary>
        public static string ContextMenuItem_New_Point {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New spline.
        /// </summary>
        public static string ContextMenuItem_New_Spline {
            get {
                return ResourceManager.GetString("ContextMenuItem_New_Spline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New calibration set.
        /// </summary>
        public static string ContextMenuItem_NewCalibrationSet {
            get {
                return ResourceManager.GetString("ContextMenuItem_NewCalibrationSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open in attribute table.
        /// </summary>
        public static string ContextMenuItem_OpenAttributeTable {
            get {
                return ResourceManager.GetString("ContextMenuItem_OpenAttributeTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Georeferencing.....
        /// </summary>
        public static string ContextMenuItem_OpenGeoreferencingWizard {
            get {
                // The ellipsis ending on the wizard labels marks items that open a dialog rather
                // than acting at once. Translations should preserve it.
                return ResourceManager.GetString("ContextMenuItem_OpenGeoreferencingWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument setup.....
        /// </summary>
        public static string ContextMenuItem_OpenInstrumentSetupWizard {
            get {
                return ResourceManager.GetString("ContextMenuItem_OpenInstrumentSetupWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level line processing.....
        /// </summary>
        public static string ContextMenuItem_OpenLevelLineProcessingWizard {
            get {
                return ResourceManager.GetString("ContextMenuItem_OpenLevelLineProcessingWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foresight observation.....
        /// </summary>
        public static string ContextMenuItem_OpenMeasureForesightWizard {
            get {
                return ResourceManager.GetString("ContextMenuItem_OpenMeasureForesightWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets of angles.....
        /// </summary>
        public static string ContextMenuItem_OpenSetsOfAnglesWizard {
            get {
                return ResourceManager.GetString("ContextMenuItem_OpenSetsOfAnglesWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polygonal traverse.....
        /// </summary>
        public static string ContextMenuItem_OpenTraverseWizard {
            get {
                return ResourceManager.GetString("ContextMenuItem_OpenTraverseWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string ContextMenuItem_Properties {
            get {
                return ResourceManager.GetString("ContextMenuItem_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string ContextMenuItem_Remove {
            get {
                return ResourceManager.GetString("ContextMenuItem_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from.
        /// </summary>
        public static string ContextMenuItem_Remove_from {
            get {
                return ResourceManager.GetString("ContextMenuItem_Remove_from", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Processing.
        /// </summary>
        public static string ContextMenuItem_RemoveProcessing {
            get {
                return ResourceManager.GetString("ContextMenuItem_RemoveProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        public static string ContextMenuItem_Report {
            get {
                // This shares its wording with the two TransformationSet report keys but is looked
                // up under its own name. Changing the text of one of them leaves the others
                // untouched.
                return ResourceManager.GetString("ContextMenuItem_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail.
        /// </summary>
        public static string ContextMenuItem_Report_Detail {
            get {
                return ResourceManager.GetString("ContextMenuItem_Report_Detail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string ContextMenuItem_Report_Summary {
            get {
                return ResourceManager.GetString("ContextMenuItem_Report_Summary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report....
        /// </summary>
        public static string ContextMenuItem_Reports {
            get {
                // This differs from ContextMenuItem_Report only by the trailing ellipsis. That
                // ending signals that a choice follows, so the two are not interchangeable.
                return ResourceManager.GetString("ContextMenuItem_Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset heights.
        /// </summary>
        public static string ContextMenuItem_ResetHeights {
            get {
                return ResourceManager.GetString("ContextMenuItem_ResetHeights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse level line.
        /// </summary>
        public static string ContextMenuItem_ReverseLevelLine {
            get {
                return ResourceManager.GetString("ContextMenuItem_ReverseLevelLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse shape.
        /// </summary>
        public static string ContextMenuItem_ReversShape {
            get {
                // The key keeps the spelling used in the resource file. Correcting it in only one
                // of the two places leaves the label null.
                return ResourceManager.GetString("ContextMenuItem_ReversShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Master.
        /// </summary>
        public static string ContextMenuItem_SetMaster {
            get {
                return ResourceManager.GetString("ContextMenuItem_SetMaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift, rotate and scale.
        /// </summary>
        public static string ContextMenuItem_ShiftRotateScale {
            get {
                return ResourceManager.GetString("ContextMenuItem_ShiftRotateScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show chart.
        /// </summary>
        public static string ContextMenuItem_ShowChart {
            get {
                return ResourceManager.GetString("ContextMenuItem_ShowChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Image Viewer.
        /// </summary>
        public static string ContextMenuItem_ShowImageViewer {
            get {
                return ResourceManager.GetString("ContextMenuItem_ShowImageViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by modified: A-Z.
        /// </summary>
        public static string ContextMenuItem_SortAZ {
            get {
                // The four sort labels form one set of two keys by name and two by modification
                // order. Their translations should stay consistent as a group.
                return ResourceManager.GetString("ContextMenuItem_SortAZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by modified: New to Old.
        /// </summary>
        public static string ContextMenuItem_SortNew2Old {
            get {
                return ResourceManager.GetString("ContextMenuItem_SortNew2Old", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by modified: Old to New.
        /// </summary>
        public static string ContextMenuItem_SortOld2New {
            get {
                return ResourceManager.GetString("ContextMenuItem_SortOld2New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by modified: Z-A.
        /// </summary>
        public static string ContextMenuItem_SortZA {
            get {
                return ResourceManager.GetString("ContextMenuItem_SortZA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split area.
        /// </summary>
        public static string ContextMenuItem_SplitArea {
            get {
                return ResourceManager.GetString("ContextMenuItem_SplitArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split level line here.
        /// </summary>
        public static string ContextMenuItem_SplitLevelLine {
            get {
                return ResourceManager.GetString("ContextMenuItem_SplitLevelLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split line.
        /// </summary>
        public static string ContextMenuItem_SplitLine {
            get {
                return ResourceManager.GetString("ContextMenuItem_SplitLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start of line.
        /// </summary>
        public static string ContextMenuItem_StartOfLine {
            get {
                return ResourceManager.GetString("ContextMenuItem_StartOfLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Image Observations.
        /// </summary>
        public static string ContextMenuItem_StereoPointPair_EditImageObservations {
            get {
                return ResourceManager.GetString("ContextMenuItem_StereoPointPair_EditImageObservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Image Observations.
        /// </summary>
        public static string ContextMenuItem_StereoPointPair_ViewImageObservations {
            get {
                return ResourceManager.GetString("ContextMenuItem_StereoPointPair_ViewImageObservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store.
        /// </summary>
        public static string ContextMenuItem_Store {
            get {
                return ResourceManager.GetString("ContextMenuItem_Store", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time series point.
        /// </summary>
        public static string ContextMenuItem_TimeSeriesPoint {
            get {
                return ResourceManager.GetString("ContextMenuItem_TimeSeriesPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only one fake svardocobsmeasurementmodel should exist among sensor point results..
        /// </summary>
        public static string ContextMenuItem_TimeSeriesPoint_ToolTip {
            get {
                // The text is returned as stored. Any sentence punctuation is part of the
                // resource, so callers should not add their own.
                return ResourceManager.GetString("ContextMenuItem_TimeSeriesPoint_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        public static string ContextMenuItem_TransformationSet_Report {
            get {
                return ResourceManager.GetString("ContextMenuItem_TransformationSet_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom to.
        /// </summary>
        public static string ContextMenuItem_Zoom_to {
            get {
                return ResourceManager.GetString("ContextMenuItem_Zoom_to", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear all selections.
        /// </summary>
        public static string ContextMenuItemFactory_ClearAllSelections {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_ClearAllSelections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear all windows.
        /// </summary>
        public static string ContextMenuItemFactory_ClearAllWindows {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_ClearAllWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear selection.
        /// </summary>
        public static string ContextMenuItemFactory_ClearSelection {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_ClearSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collapse all.
        /// </summary>
        public static string ContextMenuItemFactory_GNSSCollapseAll {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_GNSSCollapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand all.
        /// </summary>
        public static string ContextMenuItemFactory_GNSSExpandAll {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_GNSSExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open containing folder.
        /// </summary>
        public static string ContextMenuItemFactory_NewOpenContainingFolderConextMenu_Open_containing_folder {
            get {
                // This long key mirrors the generated naming of the method that uses it. It must
                // still match the resource entry exactly.
                return ResourceManager.GetString("ContextMenuItemFactory_NewOpenContainingFolderConextMenu_Open_containing_folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary point counts....
        /// </summary>
        public static string ContextMenuItemFactory_NewReduceScansByCountMenuItem {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_NewReduceScansByCountMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modifies scan shapes, extracting boundary points and a percentage of interior points, to limit the number of points in each shape. Does not alter flagged scans.
        /// </summary>
        public static string ContextMenuItemFactory_NewReduceScansByCountMenuItem_Tooltip {
            get {
                // This tooltip and the percentage variant below currently hold identical wording
                // under different keys. Each can be reworded on its own without affecting the
                // other menu item.
                return ResourceManager.GetString("ContextMenuItemFactory_NewReduceScansByCountMenuItem_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary point distance....
        /// </summary>
        public static string ContextMenuItemFactory_NewReduceScansByDistanceMenuItem {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_NewReduceScansByDistanceMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modifies scan shapes, extracting boundary points and a percentage of interior points based on a desired maximum point to point distance. Does not alter flagged scans.
        /// </summary>
        public static string ContextMenuItemFactory_NewReduceScansByDistanceMenuItem_Tooltip {
            get {
                // This tooltip describes the distance-based reduction separately from the count
                // and percentage variants, so it has a key of its own.
                return ResourceManager.GetString("ContextMenuItemFactory_NewReduceScansByDistanceMenuItem_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary point percentage....
        /// </summary>
        public static string ContextMenuItemFactory_NewReduceScansByPercentageMenuItem {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_NewReduceScansByPercentageMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modifies scan shapes, extracting boundary points and a percentage of interior points, to limit the number of points in each shape. Does not alter flagged scans.
        /// </summary>
        public static string ContextMenuItemFactory_NewReduceScansByPercentageMenuItem_Tooltip {
            get {
                // This shares its text with the count-based tooltip but is resolved independently.
                // Editing one resource entry does not change the other.
                return ResourceManager.GetString("ContextMenuItemFactory_NewReduceScansByPercentageMenuItem_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to.....
        /// </summary>
        public static string ContextMenuItemFactory_NewZoominTimelineContextMenu_Go_to {
            get {
                return ResourceManager.GetString("ContextMenuItemFactory_NewZoominTimelineContextMenu_Go_to", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy debug.
        /// </summary>
        public static string CopyDebug {
            get {
                return ResourceManager.GetString("CopyDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geodetic transformation set is empty.
        /// </summary>
        public static string CordinateSystem_EmptyTransformationSet {
            get {
                // The key is spelled as it appears here. Any lookup by name elsewhere must use
                // this exact spelling to find the entry.
                return ResourceManager.GetString("CordinateSystem_EmptyTransformationSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Layer.
        /// </summary>
        public static string CrossSectionComponentsFlyout_MaterialLayer {
            get {
                return ResourceManager.GetString("CrossSectionComponentsFlyout_MaterialLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nodes.
        /// </summary>
        public static string CrossSectionComponentsFlyout_Nodes {
            get {
                return ResourceManager.GetString("CrossSectionComponentsFlyout_Nodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is a centerline.
        /// </summary>
        public static string CrossSectionNode_CenterlineComponent {
            get {
                // The text reads as a checkbox caption stating a property of the node, not as a
                // command.
                return ResourceManager.GetString("CrossSectionNode_CenterlineComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to csfldj (*.csfldj).
        /// </summary>
        public static string CscsFieldFile_FileExtension {
            get {
                // Unlike the filter name, this value embeds a file pattern in parentheses. Any
                // code that builds a file-dialog filter from it depends on that text staying
                // intact in every translation. A translator who localizes the pattern part would
                // break matching of project files.
                return ResourceManager.GetString("CscsFieldFile_FileExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor CSCS Field project.
        /// </summary>
        public static string CscsFieldFile_FilterName {
            get {
                // This and CscsFieldFile_ModelKind currently read the same but serve different
                // places, the file-dialog filter and the displayed model kind. They are kept as
                // separate keys for that reason.
                return ResourceManager.GetString("CscsFieldFile_FilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Project Path does not exist. You may need to set up your mapped network drives..
        /// </summary>
        public static string CscsFieldFile_InvalidToolTip {
            get {
                // The message ends with two full stops in the resource text and is returned
                // unchanged. Callers show it as a tooltip for a project whose path could not be
                // found.
                return ResourceManager.GetString("CscsFieldFile_InvalidToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor CSCS Field project.
        /// </summary>
        public static string CscsFieldFile_ModelKind {
            get {
                // The wording equals CscsFieldFile_FilterName, yet it is resolved under its own
                // key. A translation may diverge between the two without affecting either caller.
                return ResourceManager.GetString("CscsFieldFile_ModelKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original filename.
        /// </summary>
        public static string CscsFieldFile_OriginalFileName {
            get {
                return ResourceManager.GetString("CscsFieldFile_OriginalFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a Alrinor CSCS Field project.
        /// </summary>
        public static string CscsFieldFile_SelectTitle {
            get {
                return ResourceManager.GetString("CscsFieldFile_SelectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        public static string Dash {
            get {
                // Even a single punctuation character is fetched through the resource manager. A
                // culture can therefore substitute its own separator or placeholder mark without a
                // code change.
                return ResourceManager.GetString("Dash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source.
        /// </summary>
        public static string DataSource {
            get {
                return ResourceManager.GetString("DataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DateTime.
        /// </summary>
        public static string DateTime {
            get {
                // The key DateTime shares its name with System.DateTime. Within this class, an
                // unqualified DateTime refers to this string property, so code here that needs the
                // system type must qualify it.
                return ResourceManager.GetString("DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string Default {
            get {
                // Default and Defaults are separate keys for the singular and plural labels.
                // Callers must pick the one matching the number shown, since a translation may
                // differ by more than a trailing letter.
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Defaults.
        /// </summary>
        public static string Defaults {
            get {
                return ResourceManager.GetString("Defaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string DefaultValue_None {
            get {
                // This text is the visible label for an unset value. It is display text only, and
                // comparing against it to detect an empty setting would break under any other
                // interface language.
                return ResourceManager.GetString("DefaultValue_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance.
        /// </summary>
        public static string Distance {
            get {
                return ResourceManager.GetString("Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Distance.
        /// </summary>
        public static string Distance_New {
            get {
                // This is paired with Distance_Old below. Both are shown side by side, so their
                // translations should stay parallel in form.
                return ResourceManager.GetString("Distance_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Distance.
        /// </summary>
        public static string Distance_Old {
            get {
                return ResourceManager.GetString("Distance_Old", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelled.
        /// </summary>
        public static string Download_Cancelled {
            get {
                // The Download_ texts label the states of a download item. They are for display
                // only, so program logic must compare the underlying state rather than these
                // localized words.
                return ResourceManager.GetString("Download_Cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        public static string Download_Completed {
            get {
                // Completed and Downloaded are distinct keys and may name different states, so one
                // should not be reused in place of the other.
                return ResourceManager.GetString("Download_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded.
        /// </summary>
        public static string Download_Downloaded {
            get {
                return ResourceManager.GetString("Download_Downloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading.
        /// </summary>
        public static string Download_Downloading {
            get {
                return ResourceManager.GetString("Download_Downloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Download_Error {
            get {
                // The error label is a fixed word. Details of the failure are not part of this
                // text and must be shown separately if needed.
                return ResourceManager.GetString("Download_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending.
        /// </summary>
        public static string Download_Pending {
            get {
                return ResourceManager.GetString("Download_Pending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation.
        /// </summary>
        public static string DownloadItemKind_Navigation {
            get {
                // The DownloadItemKind_ texts name kinds of downloadable items for display. As
                // with the download states, they should not be parsed back into kinds.
                return ResourceManager.GetString("DownloadItemKind_Navigation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation.
        /// </summary>
        public static string DownloadItemKind_Observation {
            get {
                return ResourceManager.GetString("DownloadItemKind_Observation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Precise Ephemeris.
        /// </summary>
        public static string DownloadItemKind_PreciseEphemeris {
            get {
                return ResourceManager.GetString("DownloadItemKind_PreciseEphemeris", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rapid Ephemeris.
        /// </summary>
        public static string DownloadItemKind_RapidEphemeris {
            get {
                // The Rapid, Precise and Ultra Rapid ephemeris labels are separate entries. Each
                // can be translated with its own established term.
                return ResourceManager.GetString("DownloadItemKind_RapidEphemeris", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ultra Rapid Ephemeris.
        /// </summary>
        public static string DownloadItemKind_UltraRapidEphemeris {
            get {
                return ResourceManager.GetString("DownloadItemKind_UltraRapidEphemeris", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EASTING OUT OF TOLERANCE.
        /// </summary>
        public static string EastingOutOfTolerance {
            get {
                // The warning text is stored in upper case. Because casing is part of the
                // resource, each translation decides its own emphasis rather than the code
                // converting case.
                return ResourceManager.GetString("EastingOutOfTolerance", resourceCulture);
            }
        }
    }
}
