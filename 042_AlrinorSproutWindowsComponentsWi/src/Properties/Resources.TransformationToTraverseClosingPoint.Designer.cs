namespace Alrinor.Sprout.Windows.Components.Wizards.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Point id that will be used transitional Y outside table.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemTooltip_Result_Y0 {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemTooltip_Result_Y0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point id that will be used transitional Z outside table.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemTooltip_Result_Z0 {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemTooltip_Result_Z0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Final rotation.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_Rotation {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_Rotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Final rotation in X.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_Rx {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_Rx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Final rotation in Y.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_Ry {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_Ry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Final rotation in Z.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_Rz {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_Rz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Final scale.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_Scale {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used transformation model.
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_TransformationModelKind {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_TransformationModelKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of transformation that will be created on closure of the wizard.
        ///The transformation will be added to current workspace..
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_TransformationName {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_TransformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of transformation that will be created on closure of the wizard
        ///The transformation will be added to current workspace..
        /// </summary>
        public static string Wizard_Transformation_Settings_ItemToolTip_TransformationType {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_ItemToolTip_TransformationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local height.
        /// </summary>
        public static string Wizard_Transformation_Settings_LocalHeight {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_LocalHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local height, determined from geoid q (Quasigeoid = HR - h).
        /// </summary>
        public static string Wizard_Transformation_Settings_LocalHeight_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_LocalHeight_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;none&gt;.
        /// </summary>
        public static string Wizard_Transformation_Settings_NoneValue {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_NoneValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available height transformation models the system B height type.
        /// </summary>
        public static string Wizard_Transformation_Settings_OneStep_ItemToolTip_GeoidModel {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_OneStep_ItemToolTip_GeoidModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of chosen height transformation model.
        /// </summary>
        public static string Wizard_Transformation_Settings_OneStep_ItemToolTip_HeightTransformation {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_OneStep_ItemToolTip_HeightTransformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        public static string Wizard_Transformation_Settings_Parameters {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Business rule which is used for scale calculation.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_Item_CoordinateSystem {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_Item_CoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated using described business rule in terms of Coordinate System A..
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_Item_CoordinateSystem_ToolTip {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_Item_CoordinateSystem_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift in X.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Dx {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Dx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift in Y.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Dy {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Dy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift in Z.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Dz {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Dz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3D Geoid Model or Height Datum.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_HeightKind {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_HeightKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Shift.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_HeightShift {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_HeightShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of point pairs that will be used for accuracy and statistics calculation.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_NumberOfCommonPoints {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_NumberOfCommonPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full rotation.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Rotation {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Rotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full rotation in X.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Rx {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Rx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full rotation in Y.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Ry {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Ry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full rotation in Z..
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_Rz {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_Rz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope around X for local plane approximation.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_SlopeX {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_SlopeX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope around Y for local plane approximation.
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_SlopeY {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_SlopeY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transformation model that is used for height calculation, based on Height Kind and local terrain slope. .
        /// </summary>
        public static string Wizard_Transformation_Settings_Result_ItemTooltip_TransformationModelKind {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_Result_ItemTooltip_TransformationModelKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal datum transformation model.
        /// </summary>
        public static string Wizard_Transformation_Settings_TwoStep_ItemToolTip_DatumTransformation {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_TwoStep_ItemToolTip_DatumTransformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available height transformation models the system B height type.
        /// </summary>
        public static string Wizard_Transformation_Settings_TwoStep_ItemToolTip_GeoidModel {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_TwoStep_ItemToolTip_GeoidModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of chosen height transformation model.
        /// </summary>
        public static string Wizard_Transformation_Settings_TwoStep_ItemToolTip_HeightTransformation {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Settings_TwoStep_ItemToolTip_HeightTransformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string Wizard_Transformation_SettingsPageName {
            get {
                return ResourceManager.GetString("Wizard_Transformation_SettingsPageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift Ground Coordinates.
        /// </summary>
        public static string Wizard_Transformation_ShiftGroundCoordinates {
            get {
                return ResourceManager.GetString("Wizard_Transformation_ShiftGroundCoordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check to set ground coordinates base to the most west and north corner of point cloud..
        /// </summary>
        public static string Wizard_Transformation_ShiftGroundCoordinates_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_Transformation_ShiftGroundCoordinates_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point pairs will automatically be added, when possible..
        /// </summary>
        public static string Wizard_Transformation_Source_AutoAdd_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_AutoAdd_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usage.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ControlPointUsage {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ControlPointUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Id B.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_Destination_PointId {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_Destination_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role B.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_Destination_PointRole {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_Destination_PointRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easting.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ResidualHeight {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ResidualHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ResidualX {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ResidualX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ResidualY {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ResidualY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_ResidualZ {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_ResidualZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Id A.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_Source_PointId {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_Source_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role A.
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_Header_Source_PointRole {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_Header_Source_PointRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove point pair from list..
        /// </summary>
        public static string Wizard_Transformation_Source_ControlPointPairs_ToolTip_Remove {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ControlPointPairs_ToolTip_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Id.
        /// </summary>
        public static string Wizard_Transformation_Source_ItemHeader_PointId {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_ItemHeader_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        public static string Wizard_Transformation_Source_Project {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search by Point Role/Id.
        /// </summary>
        public static string Wizard_Transformation_Source_Search {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System A.
        /// </summary>
        public static string Wizard_Transformation_Source_SystemA {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_SystemA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points from source coordinate system..
        /// </summary>
        public static string Wizard_Transformation_Source_SystemA_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_SystemA_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System B.
        /// </summary>
        public static string Wizard_Transformation_Source_SystemB {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_SystemB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of ellipsoid used as part of system B definition..
        /// </summary>
        public static string Wizard_Transformation_Source_SystemB_EllipsoidName {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_SystemB_EllipsoidName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points from destination coordinate system..
        /// </summary>
        public static string Wizard_Transformation_Source_SystemB_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_Transformation_Source_SystemB_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sources.
        /// </summary>
        public static string Wizard_Transformation_SourcesPageName {
            get {
                return ResourceManager.GetString("Wizard_Transformation_SourcesPageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid Scale: Point with Known Signed Distance.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_GridScaleDeterminationKind_KnownPoint {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_GridScaleDeterminationKind_KnownPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid Scale: User-Defined Value.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_GridScaleDeterminationKind_UserEntered {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_GridScaleDeterminationKind_UserEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Scale: Two Points with Known Distance and Height Differences.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_KnownHeight {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_KnownHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Scale: Point with To-be-Used Local Height.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_KnownPoint {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_KnownPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Scale: User-Defined Value.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_UserEntered {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_UserEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combined Scale Factor.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_ScaleDeterminationKind_CombinedScaleFactor {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_ScaleDeterminationKind_CombinedScaleFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User-Defined Value.
        /// </summary>
        public static string Wizard_Transformation_TwoStep_ScaleDeterminationKind_UserEntered {
            get {
                return ResourceManager.GetString("Wizard_Transformation_TwoStep_ScaleDeterminationKind_UserEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WGS84 Point.
        /// </summary>
        public static string Wizard_Transformation_WGS84Point {
            get {
                return ResourceManager.GetString("Wizard_Transformation_WGS84Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The major axis of the absolute confidence ellipse calculated from the coordinates of the closing point..
        /// </summary>
        public static string Wizard_Traverse_AbsoluteConfidenceEllipseMajorAxis {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AbsoluteConfidenceEllipseMajorAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The minor axis of the absolute confidence ellipse calculated from the coordinates of the closing point..
        /// </summary>
        public static string Wizard_Traverse_AbsoluteConfidenceEllipseMinorAxis {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AbsoluteConfidenceEllipseMinorAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The orientation of the absolute confidence ellipse calculated from the coordinates of the closing point..
        /// </summary>
        public static string Wizard_Traverse_AbsoluteConfidenceEllipseOrientation {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AbsoluteConfidenceEllipseOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The major axis of the absolute error ellipse..
        /// </summary>
        public static string Wizard_Traverse_AbsoluteErrorEllipseMajorAxis {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AbsoluteErrorEllipseMajorAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The minor axis of the absolute error ellipse..
        /// </summary>
        public static string Wizard_Traverse_AbsoluteErrorEllipseMinorAxis {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AbsoluteErrorEllipseMinorAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The orientation of the absolute error ellipse..
        /// </summary>
        public static string Wizard_Traverse_AbsoluteErrorEllipseOrientation {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AbsoluteErrorEllipseOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify here the accuracy at 1D..
        /// </summary>
        public static string Wizard_Traverse_Accuracy1D {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Accuracy1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify here the accuracy at 2D..
        /// </summary>
        public static string Wizard_Traverse_Accuracy2D {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Accuracy2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string Wizard_Traverse_Add {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Auto.
        /// </summary>
        public static string Wizard_Traverse_AddAuto {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AddAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal angle after adjustment..
        /// </summary>
        public static string Wizard_Traverse_Adjusted_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Adjusted_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal distance after adjustment..
        /// </summary>
        public static string Wizard_Traverse_Adjusted_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Adjusted_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope distance after adjustment..
        /// </summary>
        public static string Wizard_Traverse_Adjusted_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Adjusted_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height difference in trigonometric level after adjustment..
        /// </summary>
        public static string Wizard_Traverse_Adjusted_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Adjusted_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical angle after adjustment.
        /// </summary>
        public static string Wizard_Traverse_Adjusted_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Adjusted_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The new position is calculated as the average of the two computational routes..
        /// </summary>
        public static string Wizard_Traverse_AdjustmentMethod {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AdjustmentMethod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Angle Balancing.
        /// </summary>
        public static string Wizard_Traverse_AngleBalancing {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AngleBalancing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angular Misclosure.
        /// </summary>
        public static string Wizard_Traverse_AngularMisclosure {
            get {
                return ResourceManager.GetString("Wizard_Traverse_AngularMisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply Curvature Correction.
        /// </summary>
        public static string Wizard_Traverse_ApplyCurvatureCorrection {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ApplyCurvatureCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply Distance Balance.
        /// </summary>
        public static string Wizard_Traverse_ApplyDistanceBalance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ApplyDistanceBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backsight.
        /// </summary>
        public static string Wizard_Traverse_Backsight {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Backsight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Angle (gon).
        /// </summary>
        public static string Wizard_Traverse_Bnr_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Bnr_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Distance (m).
        /// </summary>
        public static string Wizard_Traverse_Bnr_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Bnr_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Distance (m).
        /// </summary>
        public static string Wizard_Traverse_Bnr_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Bnr_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Angle (gon).
        /// </summary>
        public static string Wizard_Traverse_Bnr_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Bnr_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BS.
        /// </summary>
        public static string Wizard_Traverse_BS {
            get {
                return ResourceManager.GetString("Wizard_Traverse_BS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BS/FS.
        /// </summary>
        public static string Wizard_Traverse_BSFS {
            get {
                return ResourceManager.GetString("Wizard_Traverse_BSFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated.
        /// </summary>
        public static string Wizard_Traverse_Calculated {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Calculated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculate Traverse.
        /// </summary>
        public static string Wizard_Traverse_CalculateTraverse {
            get {
                return ResourceManager.GetString("Wizard_Traverse_CalculateTraverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The best case chi square .
        /// </summary>
        public static string Wizard_Traverse_ChiSquareTestLowerLimit {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ChiSquareTestLowerLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The worst case chi square.
        /// </summary>
        public static string Wizard_Traverse_ChiSquareTestUpperLimit {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ChiSquareTestUpperLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chi Square Test Value.
        /// </summary>
        public static string Wizard_Traverse_ChiSquareTestValue {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ChiSquareTestValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed in Position.
        /// </summary>
        public static string Wizard_Traverse_ClosedInPosition {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosedInPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed in Position without Angular Closure.
        /// </summary>
        public static string Wizard_Traverse_ClosedInPositionWithoutAngularClosure {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosedInPositionWithoutAngularClosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed Loop.
        /// </summary>
        public static string Wizard_Traverse_ClosedLoop {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosedLoop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closing Point.
        /// </summary>
        public static string Wizard_Traverse_ClosingPoint {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosingPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Closing Point.
        /// </summary>
        public static string Wizard_Traverse_ClosingPoint_Flyout_Title {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosingPoint_Flyout_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please provide a closing point for the closed loop..
        /// </summary>
        public static string Wizard_Traverse_ClosingPoint_Flyout_ToolTip {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosingPoint_Flyout_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closing Point Settings.
        /// </summary>
        public static string Wizard_Traverse_ClosingPoint_Settings {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosingPoint_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a closing point for the closed loop..
        /// </summary>
        public static string Wizard_Traverse_ClosingPoint_ToolTip_Enable_Select_Closing_Point {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ClosingPoint_ToolTip_Enable_Select_Closing_Point", resourceCulture);
            }
        }
    }
}
