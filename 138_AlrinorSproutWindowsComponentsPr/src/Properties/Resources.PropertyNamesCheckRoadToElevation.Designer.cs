namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    using System.Resources;

    public partial class Resources {
        public static string PropertyDefinitionName_CheckRoadLeftHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLeftHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadLeftName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLeftName", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadLineHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLineHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadLineName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLineName", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadLineOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLineOffset", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadLSurfGrdHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLSurfGrdHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadLSurfHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLSurfHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadMethod {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadMethod", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadMidName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadMidName", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadOffset", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadOffsetDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadOffsetDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRefHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRefHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRefLine {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRefLine", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRefOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRefOffset", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRightHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRightHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRightName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRightName", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRSurfGrdHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRSurfGrdHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadRSurfHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadRSurfHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadSlopeDesRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadSlopeDesRatio", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadSlopeDistHinge {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadSlopeDistHinge", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadSlopeOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadSlopeOffset", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadSquareOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadSquareOffset", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadStation", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadSurfGradeRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadSurfGradeRatio", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CheckRoadSurfGrdHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadSurfGrdHgtDiff", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Closed {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Closed", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Code {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Code", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Color {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Color", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ColorMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ColorMode", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ColorRamp {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ColorRamp", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ColorTransition {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ColorTransition", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ColouringMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ColouringMode", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ComparisonMapId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ComparisonMapId", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ComputedScale {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ComputedScale", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursMajorFrequency {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursMajorFrequency", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursMaxEdgeLength {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursMaxEdgeLength", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursMinNumberOfPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursMinNumberOfPoints", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursMinorInterval {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursMinorInterval", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursSmoothingIntensity {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursSmoothingIntensity", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursSmoothingIntensityKind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursSmoothingIntensityKind", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursSmoothingKind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursSmoothingKind", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ContoursSmoothingMinEdgeLength {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ContoursSmoothingMinEdgeLength", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ControlPointAccuracy_1D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ControlPointAccuracy_1D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ControlPointAccuracy_2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ControlPointAccuracy_2D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ControlPointMarkingAccuracy {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ControlPointMarkingAccuracy", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_ControlPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ControlPoints", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CoordinateQuality_1D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CoordinateQuality_1D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CoordinateQuality_2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CoordinateQuality_2D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CoordinateQuality_3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CoordinateQuality_3D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CoordinateType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CoordinateType", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CPEasting {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CPEasting", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CPNorthing {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CPNorthing", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Created {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Created", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Creator {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Creator", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CriticalFTest_Abbreviated {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CriticalFTest_Abbreviated", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CriticalFTest_Limit {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CriticalFTest_Limit", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CriticalWTest_Abbreviated {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CriticalWTest_Abbreviated", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CrossSectionId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CrossSectionId", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CrossSections {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CrossSections", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CrossSectionTemplateId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CrossSectionTemplateId", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CSCSModel {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CSCSModel", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CurveType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CurveType", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutArea2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutArea2D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutFactor {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutFactor", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutFill {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutFill", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutFillMapId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutFillMapId", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutFillValue {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutFillValue", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutOffAngle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutOffAngle", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutSlope {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutSlope", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutVolume {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutVolume", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_CutVolumeAdjusted {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CutVolumeAdjusted", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Date {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Date", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DateTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DateTime", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DatumKind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DatumKind", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Degree {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Degree", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DegreeOfFreedom {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DegreeOfFreedom", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DegreeOfFreedom_Abbreviated {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DegreeOfFreedom_Abbreviated", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Delta2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Delta2D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Delta3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Delta3D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaAzimuth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaAzimuth", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaEasting {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaEasting", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaHD {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaHD", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaHeight", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaHorizontalDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaHorizontalDistance", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaHt {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaHt", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaNorthing {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaNorthing", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DeltaOrthometricHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DeltaOrthometricHeight", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Description {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Description", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Details {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Details", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DifferenceArea2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DifferenceArea2D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DifferenceArea3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DifferenceArea3D", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DifferenceVolume {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DifferenceVolume", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DifferenceVolumeAdjusted {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DifferenceVolumeAdjusted", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Dimension {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Dimension", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Direction {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Direction", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DirectionOfError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DirectionOfError", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DistanceBalance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DistanceBalance", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DistMax {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DistMax", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DistMin {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DistMin", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DistortionModel {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DistortionModel", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DSM_OrthophotoProcessingMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DSM_OrthophotoProcessingMode", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DSM_OrthophotoResolution {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DSM_OrthophotoResolution", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DTMFlowDirection {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DTMFlowDirection", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DTMFlowRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DTMFlowRatio", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DTMHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DTMHeight", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DTMHeightDifference {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DTMHeightDifference", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_DTMId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_DTMId", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Duration {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Duration", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Easting {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Easting", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Edges {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Edges", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_EdmMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EdmMode", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Element {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Element", resourceCulture);
            }
        }
        public static string PropertyDefinitionName_Elevation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Elevation", resourceCulture);
            }
        }
    }
}
