#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    
    
    public partial class Resources {
        
        public static string CsysManager_CreateGeoidFile_DisplayName {
            get {
                return ResourceManager.GetString("CsysManager_CreateGeoidFile_DisplayName", resourceCulture);
            }
        }
        
        public static string CSysManager_DisplayName {
            get {
                return ResourceManager.GetString("CSysManager_DisplayName", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ApplyOnLocalSide {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ApplyOnLocalSide", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_CoordinateSystemsTab_Title {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_CoordinateSystemsTab_Title", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_CoordinateType {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_CoordinateType", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_CscsModelsTab_Title {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_CscsModelsTab_Title", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_DatumKind {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_DatumKind", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Description {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Description", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Ellipsoid {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Ellipsoid", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_EllipsoidParameters_ReciprocalFlattening {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_EllipsoidParameters_ReciprocalFlattening", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_EllipsoidParameters_SemiMajorAxis {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_EllipsoidParameters_SemiMajorAxis", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_EllipsoidsTab_Title {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_EllipsoidsTab_Title", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_FilePath {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_FilePath", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_GeoidModelsTab_Title {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_GeoidModelsTab_Title", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_CoordinateSystem {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_CoordinateSystem", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_CscsModel {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_CscsModel", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_Ellipsoid {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_Ellipsoid", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_GeoidModel {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_GeoidModel", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_Name {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_Name", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_Projection {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_Projection", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_ProjectionType {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_ProjectionType", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_ResidualDistribution {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_ResidualDistribution", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_Transformation {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_Transformation", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_TransformationType {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_TransformationType", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Header_TransformationWizard {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Header_TransformationWizard", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_InterpolationMethod {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_InterpolationMethod", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_LastModified {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_LastModified", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Pretransformation {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Pretransformation", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_CassiniSoldner {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_CassiniSoldner", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_Customized {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_Customized", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_DoubleStereograhic {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_DoubleStereograhic", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_Lambert1 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_Lambert1", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_Lambert2 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_Lambert2", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_Mercator {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_Mercator", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_ObliqueMercator {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_ObliqueMercator", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_PolarStereograhic {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_PolarStereograhic", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_RSO {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_RSO", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_TransverseMercator {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_TransverseMercator", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_TransverseMercator_Srs {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_TransverseMercator_Srs", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Projection_UTM {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Projection_UTM", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Angle {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Angle", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_AngleKind {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_AngleKind", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_False_Easting {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_False_Easting", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_False_Northing {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_False_Northing", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_FirstParallel {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_FirstParallel", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Hemisphere {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Hemisphere", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Lambda0 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Lambda0", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Phi0 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Phi0", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_RectifyKind {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_RectifyKind", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Scale {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Scale", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_ScaleDefault {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_ScaleDefault", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_SecondParallel {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_SecondParallel", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Shift_Easting {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Shift_Easting", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_Shift_Northing {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_Shift_Northing", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_ZoneNumber {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_ZoneNumber", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionParameters_ZoneWidth {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionParameters_ZoneWidth", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_ProjectionsTab_Title {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_ProjectionsTab_Title", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Search {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Search", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_Affine2D {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_Affine2D", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_Affine3D {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_Affine3D", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_Approx1D {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_Approx1D", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_Classical2D {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_Classical2D", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_Classical3D {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_Classical3D", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_NumberOfCommonPoints {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_NumberOfCommonPoints", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_OneStep {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_OneStep", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_Transformation_TwoStep {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_Transformation_TwoStep", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_A {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_A", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a0 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a0", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a1 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a1", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a11 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a11", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a12 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a12", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a2 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a2", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a21 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a21", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a22 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a22", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a31 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a31", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_a32 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_a32", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_B {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_B", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_b0 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_b0", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_b1 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_b1", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_b2 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_b2", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Barycentre_X {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Barycentre_X", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Barycentre_Y {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Barycentre_Y", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_C {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_C", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_CharacteristicDistance {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_CharacteristicDistance", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Dx {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Dx", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Dy {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Dy", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Dz {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Dz", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_HeightKind {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_HeightKind", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Lambda0 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Lambda0", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_LatitudeOfOrigin {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_LatitudeOfOrigin", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_LongitudeOfOrigin {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_LongitudeOfOrigin", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_ModelKind {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_ModelKind", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_ObservationCount {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_ObservationCount", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Phi0 {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Phi0", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_PositionCount {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_PositionCount", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation_Origin_X {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation_Origin_X", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation_Origin_Y {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation_Origin_Y", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation_Origin_Z {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation_Origin_Z", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation_X {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation_X", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation_Y {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation_Y", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Rotation_Z {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Rotation_Z", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_Scale {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_Scale", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_ShiftX {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_ShiftX", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_ShiftY {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_ShiftY", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_ShiftZ {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_ShiftZ", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_SigHeight {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_SigHeight", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationParameters_SigPosition {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationParameters_SigPosition", resourceCulture);
            }
        }
        
        public static string CsysManager_Inspector_TransformationsTab_Title {
            get {
                return ResourceManager.GetString("CsysManager_Inspector_TransformationsTab_Title", resourceCulture);
            }
        }
        
        public static string CSysManager_Properties {
            get {
                return ResourceManager.GetString("CSysManager_Properties", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
