namespace Alrinor.Sprout.Windows.Components.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string ReportPoints {
            get {
                return ResourceManager.GetString("ReportPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set of Angles.
        /// </summary>
        public static string ReportSetOfAngles {
            get {
                return ResourceManager.GetString("ReportSetOfAngles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staked Points.
        /// </summary>
        public static string ReportStakedPoints {
            get {
                return ResourceManager.GetString("ReportStakedPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staked Road.
        /// </summary>
        public static string ReportStakedRoad {
            get {
                return ResourceManager.GetString("ReportStakedRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surfaces.
        /// </summary>
        public static string ReportSurfaces {
            get {
                return ResourceManager.GetString("ReportSurfaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPS Observations.
        /// </summary>
        public static string ReportTPSObservations {
            get {
                return ResourceManager.GetString("ReportTPSObservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPS Setups.
        /// </summary>
        public static string ReportTPSSetups {
            get {
                return ResourceManager.GetString("ReportTPSSetups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traverse.
        /// </summary>
        public static string ReportTraverse {
            get {
                return ResourceManager.GetString("ReportTraverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Ribbon_Rename {
            get {
                return ResourceManager.GetString("Ribbon_Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Ribbon_Rename_Tool {
            get {
                return ResourceManager.GetString("Ribbon_Rename_Tool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Ribbon_Rename_ToolTip {
            get {
                return ResourceManager.GetString("Ribbon_Rename_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the tools here to create new Points, Lines or Areas..
        /// </summary>
        public static string RibbonTab_CreateNewPoint_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_CreateNewPoint_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Services.
        /// </summary>
        public static string RibbonTab_ExternalServices {
            get {
                return ResourceManager.GetString("RibbonTab_ExternalServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert To Line.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_ConvertToLine {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_ConvertToLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert a spline into a line..
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_ConvertToLine_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_ConvertToLine_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert To Line.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_ConvertToLine_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_ConvertToLine_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert To Spline.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_ConvertToSpline {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_ConvertToSpline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert a line into a smoothed spline..
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_ConvertToSpline_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_ConvertToSpline_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert To Spline.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_ConvertToSpline_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_ConvertToSpline_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Point.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_RemovePoint {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_RemovePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove points from a line or spline..
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_RemovePoint_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_RemovePoint_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Point.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_RemovePoint_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_RemovePoint_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_Reverse {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_Reverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse the direction of a line or spline..
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_Reverse_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_Reverse_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse.
        /// </summary>
        public static string RibbonTab_Feature_Group_Edit_Button_Reverse_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Feature_Group_Edit_Button_Reverse_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features.
        /// </summary>
        public static string RibbonTab_Features {
            get {
                return ResourceManager.GetString("RibbonTab_Features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_Copy {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy the selected features to the working space..
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_Copy_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_Copy_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_Copy_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_Copy_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy All From Layer.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyAllFromLayer {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyAllFromLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy the entire layer, including points, to the working space. This is helpful for copying in an existing design file..
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyAllFromLayer_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyAllFromLayer_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy All From Layer.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyAllFromLayer_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyAllFromLayer_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy All Points From Layer.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyAllPointsFromLayer {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyAllPointsFromLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy the layer points to the working space..
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyAllPointsFromLayer_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyAllPointsFromLayer_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy All Points From Layer.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyAllPointsFromLayer_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyAllPointsFromLayer_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Points.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyPoints {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy the selected features as design points to the working space..
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyPoints_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyPoints_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Points.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyPoints_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyPoints_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To Alignment.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyToAlignment {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyToAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy the selected features from a layer to the working space as an alignment..
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyToAlignment_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyToAlignment_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To Alignment.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyToAlignment_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyToAlignment_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To Road.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyToRoad {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyToRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy the selected features from a layer to the working space as a road..
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyToRoad_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyToRoad_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To Road.
        /// </summary>
        public static string RibbonTab_Features_Group_Cad_Button_CopyToRoad_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Cad_Button_CopyToRoad_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAD To Library.
        /// </summary>
        public static string RibbonTab_Features_Group_CadToLibrary {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_CadToLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To End.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_AddToEnd {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_AddToEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add points to  the end of a line or a spline..
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_AddToEnd_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_AddToEnd_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To End.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_AddToEnd_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_AddToEnd_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To Start.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_AddToStart {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_AddToStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add points to  the start of a line or a spline..
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_AddToStart_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_AddToStart_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add To Start.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_AddToStart_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_AddToStart_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Arc.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueArc {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueArc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue an arc from a line or a spline..
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueArc_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueArc_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Arc.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueArc_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueArc_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Line.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueLine {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue a line from a line or a spline..
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueLine_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueLine_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Line.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueLine_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueLine_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Spline.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueSpline {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueSpline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue a spline from a line or a spline..
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueSpline_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueSpline_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Spline.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_ContinueSpline_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_ContinueSpline_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Manager.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_OpenCodeManager {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_OpenCodeManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open the Code Manager. This is where you can manage codes, code sets and code groups, as well as create and manage your libraries..
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_OpenCodeManager_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_OpenCodeManager_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Manager.
        /// </summary>
        public static string RibbonTab_Features_Group_Edit_Button_OpenCodeManager_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Edit_Button_OpenCodeManager_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point, Line &amp; Area.
        /// </summary>
        public static string RibbonTab_Features_Group_PointLineArea {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_PointLineArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Point.
        /// </summary>
        public static string RibbonTab_Features_Group_PointLineArea_Button_NewPoint {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_PointLineArea_Button_NewPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Point.
        /// </summary>
        public static string RibbonTab_Features_Group_PointLineArea_Button_NewPoint_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_PointLineArea_Button_NewPoint_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        public static string RibbonTab_Features_Group_Tools {
            get {
                return ResourceManager.GetString("RibbonTab_Features_Group_Tools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow all of the value in a feature, or range of features, to incrementally increase or decrease based on a start value, an incrementor and time delay..
        /// </summary>
        public static string RibbonTab_Features_TimeSeries_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Features_TimeSeries_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Series.
        /// </summary>
        public static string RibbonTab_Features_TimeSeries_Text {
            get {
                return ResourceManager.GetString("RibbonTab_Features_TimeSeries_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Series.
        /// </summary>
        public static string RibbonTab_Features_TimeSeries_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Features_TimeSeries_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        public static string RibbonTab_Home {
            get {
                return ResourceManager.GetString("RibbonTab_Home", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinates.
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compute Coordinates.
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates_Button_ComputeProjectCoordinates {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_ComputeProjectCoordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate Conversion.
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates_Button_CoordinateConversion {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_CoordinateConversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the Coordinate Conversion Wizard to transform points from one coordinate system to another..
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates_Button_CoordinateConversion_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_CoordinateConversion_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate Conversion.
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates_Button_CoordinateConversion_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_CoordinateConversion_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate Systems.
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates_Button_CoordinateSystemManager {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_CoordinateSystemManager", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Coordinates_Button_CoordinateSystemManager_Screentip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_CoordinateSystemManager_Screentip_Descr" +
                        "iption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate System Manager.
        /// </summary>
        public static string RibbonTab_Home_Group_Coordinates_Button_CoordinateSystemManager_Screentip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Coordinates_Button_CoordinateSystemManager_Screentip_Title" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Management.
        /// </summary>
        public static string RibbonTab_Home_Group_Data {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Export {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export the project data to a specified file format..
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Export_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Export_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Wizard.
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Export_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Export_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import.
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Import {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import data and update the project to include imported data..
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Import_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Import_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Wizard.
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Import_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Import_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Reports {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a project report for the specified set of data selected by time or filter, and display in the report viewer or export as a PDF..
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Reports_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Reports_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Wizard.
        /// </summary>
        public static string RibbonTab_Home_Group_Data_Button_Reports_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_Reports_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string RibbonTab_Home_Group_New {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Arc.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Arc_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Arc_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Area.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Area_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Area_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arc.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Arc {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Arc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draw an arc by tapping or specifying three points..
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Arc_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Arc_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Area {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draw an area by tapping or specifying points..
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Area_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Area_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Join.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Join {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Join", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a new line feature between the selected points..
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Join_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Join_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Line {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draw a line by tapping or specifying points..
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Line_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Line_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Observation {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Observation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a new observation, and input the measurements and associated delta readings for the observation line by line..
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Observation_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Observation_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Observation_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Observation_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Point {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue Point.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Point_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Point_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spline.
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Spline {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Spline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a “free-form” smoothed spline defined by fit points that the spline pivots upon..
        /// </summary>
        public static string RibbonTab_Home_Group_New_Button_Spline_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_New_Button_Spline_ScreenTip_Description", resourceCulture);
            }
        }
    }
}
