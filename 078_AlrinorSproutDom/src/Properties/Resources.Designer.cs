namespace Alrinor.Sprout.Dom.Properties {
    public partial class Resources {

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AttributeValue_None {
            get {
                return ResourceManager.GetString("AttributeValue_None", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AuditLogEntry {
            get {
                return ResourceManager.GetString("AuditLogEntry", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AutoProcessingMode_Default {
            get {
                return ResourceManager.GetString("AutoProcessingMode_Default", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AutoProcessingMode_IndependentSets {
            get {
                return ResourceManager.GetString("AutoProcessingMode_IndependentSets", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AutoProcessingMode_Unknown {
            get {
                return ResourceManager.GetString("AutoProcessingMode_Unknown", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AveragePoint {
            get {
                return ResourceManager.GetString("AveragePoint", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AveragingUsage_Automatically {
            get {
                return ResourceManager.GetString("AveragingUsage_Automatically", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AveragingUsage_ForceExclude {
            get {
                return ResourceManager.GetString("AveragingUsage_ForceExclude", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AveragingUsage_ForceInclude {
            get {
                return ResourceManager.GetString("AveragingUsage_ForceInclude", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Blob {
            get {
                return ResourceManager.GetString("Blob", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Block {
            get {
                return ResourceManager.GetString("Block", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlockReference {
            get {
                return ResourceManager.GetString("BlockReference", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlockScalingMode_OnePoint {
            get {
                return ResourceManager.GetString("BlockScalingMode_OnePoint", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlockScalingMode_TwoPoint {
            get {
                return ResourceManager.GetString("BlockScalingMode_TwoPoint", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Boundary {
            get {
                return ResourceManager.GetString("Boundary", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoundaryKind_Inner {
            get {
                return ResourceManager.GetString("BoundaryKind_Inner", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoundaryKind_Outer {
            get {
                return ResourceManager.GetString("BoundaryKind_Outer", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoundaryKind_Unknown {
            get {
                return ResourceManager.GetString("BoundaryKind_Unknown", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoundaryKind_Void {
            get {
                return ResourceManager.GetString("BoundaryKind_Void", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoundaryTrimKind_Edge {
            get {
                return ResourceManager.GetString("BoundaryTrimKind_Edge", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoundaryTrimKind_None {
            get {
                return ResourceManager.GetString("BoundaryTrimKind_None", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Breakline {
            get {
                return ResourceManager.GetString("Breakline", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraCalibration {
            get {
                return ResourceManager.GetString("CameraCalibration", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_Agisoft {
            get {
                return ResourceManager.GetString("CameraDistortionModel_Agisoft", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_Luhmann {
            get {
                return ResourceManager.GetString("CameraDistortionModel_Luhmann", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_None {
            get {
                return ResourceManager.GetString("CameraDistortionModel_None", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_OpenCV17 {
            get {
                return ResourceManager.GetString("CameraDistortionModel_OpenCV17", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_OpenCV4 {
            get {
                return ResourceManager.GetString("CameraDistortionModel_OpenCV4", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_OpenCV5 {
            get {
                return ResourceManager.GetString("CameraDistortionModel_OpenCV5", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_OpenCV8 {
            get {
                return ResourceManager.GetString("CameraDistortionModel_OpenCV8", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraDistortionModel_Unknown {
            get {
                return ResourceManager.GetString("CameraDistortionModel_Unknown", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraFlightMethod_FlyAlong {
            get {
                return ResourceManager.GetString("CameraFlightMethod_FlyAlong", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraFlightMethod_LookAround {
            get {
                return ResourceManager.GetString("CameraFlightMethod_LookAround", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraFlightMethod_OrbitView {
            get {
                return ResourceManager.GetString("CameraFlightMethod_OrbitView", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraFlightMethod_Undefined {
            get {
                return ResourceManager.GetString("CameraFlightMethod_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraFlightMethod_ViewPoints {
            get {
                return ResourceManager.GetString("CameraFlightMethod_ViewPoints", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraKind_Cs {
            get {
                return ResourceManager.GetString("CameraKind_Cs", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraKind_None {
            get {
                return ResourceManager.GetString("CameraKind_None", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraKind_OnAxis {
            get {
                return ResourceManager.GetString("CameraKind_OnAxis", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraKind_Undefined {
            get {
                return ResourceManager.GetString("CameraKind_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CameraKind_WideAngle {
            get {
                return ResourceManager.GetString("CameraKind_WideAngle", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CassiniSoldner {
            get {
                return ResourceManager.GetString("CassiniSoldner", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CentringAndHeightError {
            get {
                return ResourceManager.GetString("CentringAndHeightError", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CentringAndHeightErrorUsage_DefaultSettingsForAllObservations {
            get {
                return ResourceManager.GetString("CentringAndHeightErrorUsage_DefaultSettingsForAllObservations", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CentringAndHeightErrorUsage_Ignore {
            get {
                return ResourceManager.GetString("CentringAndHeightErrorUsage_Ignore", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CentringAndHeightErrorUsage_Individual {
            get {
                return ResourceManager.GetString("CentringAndHeightErrorUsage_Individual", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ChipWindow {
            get {
                return ResourceManager.GetString("ChipWindow", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Circle {
            get {
                return ResourceManager.GetString("Circle", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Clothoid {
            get {
                return ResourceManager.GetString("Clothoid", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAnnotationsExpression {
            get {
                return ResourceManager.GetString("CodeAnnotationsExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttribute {
            get {
                return ResourceManager.GetString("CodeAttribute", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeKind_Fixed {
            get {
                return ResourceManager.GetString("CodeAttributeKind_Fixed", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeKind_Mandatory {
            get {
                return ResourceManager.GetString("CodeAttributeKind_Mandatory", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeKind_Normal {
            get {
                return ResourceManager.GetString("CodeAttributeKind_Normal", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Area {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Area", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Length {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Length", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Mass {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Mass", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_PlaneAngle {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_PlaneAngle", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Pressure {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Pressure", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_RelativeHumidity {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_RelativeHumidity", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_SolidAngle {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_SolidAngle", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Speed {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Speed", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Temperature {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Temperature", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Time {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Time", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Undefined {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributePhysicalQuantity_Volume {
            get {
                return ResourceManager.GetString("CodeAttributePhysicalQuantity_Volume", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeRegion_Choicelist {
            get {
                return ResourceManager.GetString("CodeAttributeRegion_Choicelist", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeRegion_Range {
            get {
                return ResourceManager.GetString("CodeAttributeRegion_Range", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeRegion_Undefined {
            get {
                return ResourceManager.GetString("CodeAttributeRegion_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributesExpression {
            get {
                return ResourceManager.GetString("CodeAttributesExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributesValueNameExpression {
            get {
                return ResourceManager.GetString("CodeAttributesValueNameExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeType_Cardinal {
            get {
                return ResourceManager.GetString("CodeAttributeType_Cardinal", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeType_Real {
            get {
                return ResourceManager.GetString("CodeAttributeType_Real", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeType_Text {
            get {
                return ResourceManager.GetString("CodeAttributeType_Text", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeAttributeType_Undefined {
            get {
                return ResourceManager.GetString("CodeAttributeType_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeDescriptionExpression {
            get {
                return ResourceManager.GetString("CodeDescriptionExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeFeatureNumberExpression {
            get {
                return ResourceManager.GetString("CodeFeatureNumberExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeGroup {
            get {
                return ResourceManager.GetString("CodeGroup", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeGroupName_Default {
            get {
                return ResourceManager.GetString("CodeGroupName_Default", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeInformationExpression {
            get {
                return ResourceManager.GetString("CodeInformationExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeInstance {
            get {
                return ResourceManager.GetString("CodeInstance", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Area {
            get {
                return ResourceManager.GetString("CodeKind_Area", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Feature {
            get {
                return ResourceManager.GetString("CodeKind_Feature", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Free {
            get {
                return ResourceManager.GetString("CodeKind_Free", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Generic {
            get {
                return ResourceManager.GetString("CodeKind_Generic", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Line {
            get {
                return ResourceManager.GetString("CodeKind_Line", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Point {
            get {
                return ResourceManager.GetString("CodeKind_Point", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeKind_Undefined {
            get {
                return ResourceManager.GetString("CodeKind_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeLookupTable {
            get {
                return ResourceManager.GetString("CodeLookupTable", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeNameExpression {
            get {
                return ResourceManager.GetString("CodeNameExpression", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CodeTable {
            get {
                return ResourceManager.GetString("CodeTable", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoArcConstructionKind_ThreePoints {
            get {
                return ResourceManager.GetString("CogoArcConstructionKind_ThreePoints", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoArcConstructionKind_Undefined {
            get {
                return ResourceManager.GetString("CogoArcConstructionKind_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveCalculationMethod_BasePoint {
            get {
                return ResourceManager.GetString("CogoCurveCalculationMethod_BasePoint", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveCalculationMethod_OffsetPoint {
            get {
                return ResourceManager.GetString("CogoCurveCalculationMethod_OffsetPoint", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveCalculationMethod_Segmentation {
            get {
                return ResourceManager.GetString("CogoCurveCalculationMethod_Segmentation", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveCalculationMethod_Undefined {
            get {
                return ResourceManager.GetString("CogoCurveCalculationMethod_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveSegmentationKind_NumberOfSegments {
            get {
                return ResourceManager.GetString("CogoCurveSegmentationKind_NumberOfSegments", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveSegmentationKind_SegmentLength {
            get {
                return ResourceManager.GetString("CogoCurveSegmentationKind_SegmentLength", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoCurveSegmentationKind_Undefined {
            get {
                return ResourceManager.GetString("CogoCurveSegmentationKind_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoDistanceKind_Grid {
            get {
                return ResourceManager.GetString("CogoDistanceKind_Grid", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoDistanceKind_LocalEllipsoidal {
            get {
                return ResourceManager.GetString("CogoDistanceKind_LocalEllipsoidal", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoDistanceKind_LocalGround {
            get {
                return ResourceManager.GetString("CogoDistanceKind_LocalGround", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoDistanceKind_Undefined {
            get {
                return ResourceManager.GetString("CogoDistanceKind_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoDistanceKind_WGS84Ellipsoidal {
            get {
                return ResourceManager.GetString("CogoDistanceKind_WGS84Ellipsoidal", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoDistanceKind_WGS84Ground {
            get {
                return ResourceManager.GetString("CogoDistanceKind_WGS84Ground", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoHeightCalculationKind_Average {
            get {
                return ResourceManager.GetString("CogoHeightCalculationKind_Average", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoHeightCalculationKind_Max {
            get {
                return ResourceManager.GetString("CogoHeightCalculationKind_Max", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoHeightCalculationKind_Min {
            get {
                return ResourceManager.GetString("CogoHeightCalculationKind_Min", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoHeightCalculationKind_Undefined {
            get {
                return ResourceManager.GetString("CogoHeightCalculationKind_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoHeightCalculationKind_UseHeightDifferencePoint1 {
            get {
                return ResourceManager.GetString("CogoHeightCalculationKind_UseHeightDifferencePoint1", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoHeightCalculationKind_UseHeightDifferencePoint2 {
            get {
                return ResourceManager.GetString("CogoHeightCalculationKind_UseHeightDifferencePoint2", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoIntersectionMethod_BearingAndBearing {
            get {
                return ResourceManager.GetString("CogoIntersectionMethod_BearingAndBearing", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoIntersectionMethod_BearingAndDistance {
            get {
                return ResourceManager.GetString("CogoIntersectionMethod_BearingAndDistance", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoIntersectionMethod_DistanceAndDistance {
            get {
                return ResourceManager.GetString("CogoIntersectionMethod_DistanceAndDistance", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoIntersectionMethod_Measurements {
            get {
                return ResourceManager.GetString("CogoIntersectionMethod_Measurements", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoIntersectionMethod_Points {
            get {
                return ResourceManager.GetString("CogoIntersectionMethod_Points", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoIntersectionMethod_Undefined {
            get {
                return ResourceManager.GetString("CogoIntersectionMethod_Undefined", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoLineSegmentConstructionKind_BearingAndDistance {
            get {
                return ResourceManager.GetString("CogoLineSegmentConstructionKind_BearingAndDistance", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoLineSegmentConstructionKind_TwoPoints {
            get {
                return ResourceManager.GetString("CogoLineSegmentConstructionKind_TwoPoints", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CogoLineSegmentConstructionKind_Undefined {
            get {
                return ResourceManager.GetString("CogoLineSegmentConstructionKind_Undefined", resourceCulture);
            }
        }
    }
}
