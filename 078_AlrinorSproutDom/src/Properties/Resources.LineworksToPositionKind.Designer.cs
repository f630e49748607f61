namespace Alrinor.Sprout.Dom.Properties
{
    #pragma warning disable 1591

    public partial class Resources
    {
        public static string LineworksRole_EndSpline
        {
            get => (string)ResourceManager.GetObject("LineworksRole_EndSpline", resourceCulture);
        }

        public static string LineworksRole_EndThreePtCurve
        {
            get => (string)ResourceManager.GetObject("LineworksRole_EndThreePtCurve", resourceCulture);
        }

        public static string LineworksRole_None
        {
            get => (string)ResourceManager.GetObject("LineworksRole_None", resourceCulture);
        }

        public static string LineworksRole_ReopenLastArea
        {
            get => ResourceManager.GetString("LineworksRole_ReopenLastArea", resourceCulture);
        }

        public static string LineworksRole_ReopenLastLine
        {
            get => (string)ResourceManager.GetObject("LineworksRole_ReopenLastLine", resourceCulture);
        }

        public static string LineworksRoleExpression
        {
            get => (string)ResourceManager.GetObject("LineworksRoleExpression", resourceCulture);
        }

        public static string LogfileKind_Ascii
        {
            get => ResourceManager.GetString("LogfileKind_Ascii", resourceCulture);
        }

        public static string LogfileKind_None
        {
            get => (string)ResourceManager.GetObject("LogfileKind_None", resourceCulture);
        }

        public static string LogfileKind_Xml
        {
            get => (string)ResourceManager.GetObject("LogfileKind_Xml", resourceCulture);
        }

        public static string Measurement
        {
            get => (string)ResourceManager.GetObject("Measurement", resourceCulture);
        }

        public static string Mercator
        {
            get => (string)ResourceManager.GetObject("Mercator", resourceCulture);
        }

        public static string MeshingMethod_Immutable
        {
            get => (string)ResourceManager.GetObject("MeshingMethod_Immutable", resourceCulture);
        }

        public static string MeshingMethod_Interpolated
        {
            get => ResourceManager.GetString("MeshingMethod_Interpolated", resourceCulture);
        }

        public static string MeshingMethod_Refined
        {
            get => (string)ResourceManager.GetObject("MeshingMethod_Refined", resourceCulture);
        }

        public static string MeshingMethod_Regular
        {
            get => (string)ResourceManager.GetObject("MeshingMethod_Regular", resourceCulture);
        }

        public static string MeshingMethod_Triangulate2D
        {
            get => (string)ResourceManager.GetObject("MeshingMethod_Triangulate2D", resourceCulture);
        }

        public static string MeshingMethod_Undefined
        {
            get => (string)ResourceManager.GetObject("MeshingMethod_Undefined", resourceCulture);
        }

        public static string MvsProcessingResult
        {
            get => (string)ResourceManager.GetObject("MvsProcessingResult", resourceCulture);
        }

        public static string MvsProcessingTask_BundleAdjustment
        {
            get => ResourceManager.GetString("MvsProcessingTask_BundleAdjustment", resourceCulture);
        }

        public static string MvsProcessingTask_CreateOrthophoto
        {
            get => ResourceManager.GetString("MvsProcessingTask_CreateOrthophoto", resourceCulture);
        }

        public static string MvsProcessingTask_DenseReconstruction
        {
            get => (string)ResourceManager.GetObject("MvsProcessingTask_DenseReconstruction", resourceCulture);
        }

        public static string MvsProcessingTask_FilterDensePointCloud
        {
            get => (string)ResourceManager.GetObject("MvsProcessingTask_FilterDensePointCloud", resourceCulture);
        }

        public static string MvsProcessingTask_SfM
        {
            get => (string)ResourceManager.GetObject("MvsProcessingTask_SfM", resourceCulture);
        }

        public static string MvsProcessingTask_Undefined
        {
            get => (string)ResourceManager.GetObject("MvsProcessingTask_Undefined", resourceCulture);
        }

        public static string NetworkCorrectionKind_FKP
        {
            get => (string)ResourceManager.GetObject("NetworkCorrectionKind_FKP", resourceCulture);
        }

        public static string NetworkCorrectionKind_iMax
        {
            get => (string)ResourceManager.GetObject("NetworkCorrectionKind_iMax", resourceCulture);
        }

        public static string NetworkCorrectionKind_Max
        {
            get => (string)ResourceManager.GetObject("NetworkCorrectionKind_Max", resourceCulture);
        }

        public static string NetworkCorrectionKind_Nearest
        {
            get => (string)ResourceManager.GetObject("NetworkCorrectionKind_Nearest", resourceCulture);
        }

        public static string NetworkCorrectionKind_Unknown
        {
            get => (string)ResourceManager.GetObject("NetworkCorrectionKind_Unknown", resourceCulture);
        }

        public static string NetworkCorrectionKind_VRS
        {
            get => (string)ResourceManager.GetObject("NetworkCorrectionKind_VRS", resourceCulture);
        }

        public static string NotApplied
        {
            get => (string)ResourceManager.GetObject("NotApplied", resourceCulture);
        }

        public static string NURBSpline
        {
            get => ResourceManager.GetString("NURBSpline", resourceCulture);
        }

        public static string ObliqueMercator
        {
            get => ResourceManager.GetString("ObliqueMercator", resourceCulture);
        }

        public static string ObservableKind_Code
        {
            get => (string)ResourceManager.GetObject("ObservableKind_Code", resourceCulture);
        }

        public static string ObservableKind_Phase
        {
            get => ResourceManager.GetString("ObservableKind_Phase", resourceCulture);
        }

        public static string OccupationKind_Instantaneous
        {
            get => (string)ResourceManager.GetObject("OccupationKind_Instantaneous", resourceCulture);
        }

        public static string OccupationKind_Moving
        {
            get => ResourceManager.GetString("OccupationKind_Moving", resourceCulture);
        }

        public static string OccupationKind_NextEpoch
        {
            get => ResourceManager.GetString("OccupationKind_NextEpoch", resourceCulture);
        }

        public static string OccupationKind_Static
        {
            get => (string)ResourceManager.GetObject("OccupationKind_Static", resourceCulture);
        }

        public static string OccupationKind_Unknown
        {
            get => ResourceManager.GetString("OccupationKind_Unknown", resourceCulture);
        }

        public static string OccupationMode_Automatic
        {
            get => (string)ResourceManager.GetObject("OccupationMode_Automatic", resourceCulture);
        }

        public static string OccupationMode_AutomaticByDistance
        {
            get => ResourceManager.GetString("OccupationMode_AutomaticByDistance", resourceCulture);
        }

        public static string OccupationMode_AutomaticByDistanceAndHeight
        {
            get => ResourceManager.GetString("OccupationMode_AutomaticByDistanceAndHeight", resourceCulture);
        }

        public static string OccupationMode_AutomaticByTime
        {
            get => ResourceManager.GetString("OccupationMode_AutomaticByTime", resourceCulture);
        }

        public static string OccupationMode_AutomaticStopAndGo
        {
            get => (string)ResourceManager.GetObject("OccupationMode_AutomaticStopAndGo", resourceCulture);
        }

        public static string OccupationMode_Event
        {
            get => (string)ResourceManager.GetObject("OccupationMode_Event", resourceCulture);
        }

        public static string OccupationMode_Manually
        {
            get => (string)ResourceManager.GetObject("OccupationMode_Manually", resourceCulture);
        }

        public static string OccupationMode_Unknown
        {
            get => (string)ResourceManager.GetObject("OccupationMode_Unknown", resourceCulture);
        }

        public static string Offset
        {
            get => (string)ResourceManager.GetObject("Offset", resourceCulture);
        }

        public static string OrientationAzimuthSource_AdjustedLeastSquare
        {
            get => (string)ResourceManager.GetObject("OrientationAzimuthSource_AdjustedLeastSquare", resourceCulture);
        }

        public static string OrientationAzimuthSource_AdjustedTraverse
        {
            get => (string)ResourceManager.GetObject("OrientationAzimuthSource_AdjustedTraverse", resourceCulture);
        }

        public static string OrientationAzimuthSource_Setup
        {
            get => (string)ResourceManager.GetObject("OrientationAzimuthSource_Setup", resourceCulture);
        }

        public static string OrientationAzimuthSource_Unknown
        {
            get => (string)ResourceManager.GetObject("OrientationAzimuthSource_Unknown", resourceCulture);
        }

        public static string Panorama
        {
            get => (string)ResourceManager.GetObject("Panorama", resourceCulture);
        }

        public static string ParameterUsage_Compute
        {
            get => ResourceManager.GetString("ParameterUsage_Compute", resourceCulture);
        }

        public static string ParameterUsage_Ignore
        {
            get => (string)ResourceManager.GetObject("ParameterUsage_Ignore", resourceCulture);
        }

        public static string ParameterUsage_Use
        {
            get => (string)ResourceManager.GetObject("ParameterUsage_Use", resourceCulture);
        }

        public static string Point2
        {
            get => (string)ResourceManager.GetObject("Point2", resourceCulture);
        }

        public static string Point3
        {
            get => (string)ResourceManager.GetObject("Point3", resourceCulture);
        }

        public static string PointCodeInfoExpression
        {
            get => (string)ResourceManager.GetObject("PointCodeInfoExpression", resourceCulture);
        }

        public static string PointList
        {
            get => (string)ResourceManager.GetObject("PointList", resourceCulture);
        }

        public static string PointRole_Adjusted
        {
            get => (string)ResourceManager.GetObject("PointRole_Adjusted", resourceCulture);
        }

        public static string PointRole_AdjustedLeastSquare
        {
            get => (string)ResourceManager.GetObject("PointRole_AdjustedLeastSquare", resourceCulture);
        }

        public static string PointRole_AdjustedLeastSquare1D
        {
            get => (string)ResourceManager.GetObject("PointRole_AdjustedLeastSquare1D", resourceCulture);
        }

        public static string PointRole_AdjustedLeastSquare1D_2D
        {
            get => ResourceManager.GetString("PointRole_AdjustedLeastSquare1D_2D", resourceCulture);
        }

        public static string PointRole_AdjustedLeastSquare2D
        {
            get => (string)ResourceManager.GetObject("PointRole_AdjustedLeastSquare2D", resourceCulture);
        }

        public static string PointRole_AdjustedLeastSquare2D_1D
        {
            get => (string)ResourceManager.GetObject("PointRole_AdjustedLeastSquare2D_1D", resourceCulture);
        }

        public static string PointRole_AdjustedLevel
        {
            get => (string)ResourceManager.GetObject("PointRole_AdjustedLevel", resourceCulture);
        }

        public static string PointRole_AdjustedTraverse
        {
            get => (string)ResourceManager.GetObject("PointRole_AdjustedTraverse", resourceCulture);
        }

        public static string PointRole_Automatic
        {
            get => ResourceManager.GetString("PointRole_Automatic", resourceCulture);
        }

        public static string PointRole_Averaged
        {
            get => (string)ResourceManager.GetObject("PointRole_Averaged", resourceCulture);
        }

        public static string PointRole_Calculated
        {
            get => (string)ResourceManager.GetObject("PointRole_Calculated", resourceCulture);
        }

        public static string PointRole_Control
        {
            get => ResourceManager.GetString("PointRole_Control", resourceCulture);
        }

        public static string PointRole_ControlFixed1D
        {
            get => (string)ResourceManager.GetObject("PointRole_ControlFixed1D", resourceCulture);
        }

        public static string PointRole_ControlFixed2D
        {
            get => (string)ResourceManager.GetObject("PointRole_ControlFixed2D", resourceCulture);
        }

        public static string PointRole_ControlFixed3D
        {
            get => ResourceManager.GetString("PointRole_ControlFixed3D", resourceCulture);
        }

        public static string PointRole_GNSSCodeMeasuredPP
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSCodeMeasuredPP", resourceCulture);
        }

        public static string PointRole_GNSSCodeMeasuredRTK
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSCodeMeasuredRTK", resourceCulture);
        }

        public static string PointRole_GNSSFloatMeasuredPP
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSFloatMeasuredPP", resourceCulture);
        }

        public static string PointRole_GNSSFloatMeasuredRTK
        {
            get => ResourceManager.GetString("PointRole_GNSSFloatMeasuredRTK", resourceCulture);
        }

        public static string PointRole_GNSSMeasured
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSMeasured", resourceCulture);
        }

        public static string PointRole_GNSSMeasuredPP
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSMeasuredPP", resourceCulture);
        }

        public static string PointRole_GNSSMeasuredRTK
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSMeasuredRTK", resourceCulture);
        }

        public static string PointRole_GNSSPhaseMeasuredPP
        {
            get => ResourceManager.GetString("PointRole_GNSSPhaseMeasuredPP", resourceCulture);
        }

        public static string PointRole_GNSSPhaseMeasuredPPPConverged
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSPhaseMeasuredPPPConverged", resourceCulture);
        }

        public static string PointRole_GNSSPhaseMeasuredPPPConverging
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSPhaseMeasuredPPPConverging", resourceCulture);
        }

        public static string PointRole_GNSSPhaseMeasuredPPXRTK
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSPhaseMeasuredPPXRTK", resourceCulture);
        }

        public static string PointRole_GNSSPhaseMeasuredRTK
        {
            get => ResourceManager.GetString("PointRole_GNSSPhaseMeasuredRTK", resourceCulture);
        }

        public static string PointRole_GNSSPhaseMeasuredXRTK
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSPhaseMeasuredXRTK", resourceCulture);
        }

        public static string PointRole_GNSSSetup
        {
            get => (string)ResourceManager.GetObject("PointRole_GNSSSetup", resourceCulture);
        }

        public static string PointRole_LevelMeasured
        {
            get => (string)ResourceManager.GetObject("PointRole_LevelMeasured", resourceCulture);
        }

        public static string PointRole_LevelSetup
        {
            get => (string)ResourceManager.GetObject("PointRole_LevelSetup", resourceCulture);
        }

        public static string PointRole_Measured
        {
            get => (string)ResourceManager.GetObject("PointRole_Measured", resourceCulture);
        }

        public static string PointRole_Navigated
        {
            get => (string)ResourceManager.GetObject("PointRole_Navigated", resourceCulture);
        }

        public static string PointRole_Offset
        {
            get => ResourceManager.GetString("PointRole_Offset", resourceCulture);
        }

        public static string PointRole_Scanned
        {
            get => ResourceManager.GetString("PointRole_Scanned", resourceCulture);
        }

        public static string PointRole_Setup
        {
            get => (string)ResourceManager.GetObject("PointRole_Setup", resourceCulture);
        }

        public static string PointRole_SPP
        {
            get => (string)ResourceManager.GetObject("PointRole_SPP", resourceCulture);
        }

        public static string PointRole_TPSMeasured
        {
            get => (string)ResourceManager.GetObject("PointRole_TPSMeasured", resourceCulture);
        }

        public static string PointRole_TPSMeasuredReduced
        {
            get => ResourceManager.GetString("PointRole_TPSMeasuredReduced", resourceCulture);
        }

        public static string PointRole_TPSMeasuredReflector
        {
            get => (string)ResourceManager.GetObject("PointRole_TPSMeasuredReflector", resourceCulture);
        }

        public static string PointRole_TPSMeasuredReflectorless
        {
            get => ResourceManager.GetString("PointRole_TPSMeasuredReflectorless", resourceCulture);
        }

        public static string PointRole_TPSSetup
        {
            get => (string)ResourceManager.GetObject("PointRole_TPSSetup", resourceCulture);
        }

        public static string PointRole_Unknown
        {
            get => (string)ResourceManager.GetObject("PointRole_Unknown", resourceCulture);
        }

        public static string PointRole_UserEntered
        {
            get => (string)ResourceManager.GetObject("PointRole_UserEntered", resourceCulture);
        }

        public static string PointRoleCategory_Adjusted
        {
            get => ResourceManager.GetString("PointRoleCategory_Adjusted", resourceCulture);
        }

        public static string PointRoleCategory_Averaged
        {
            get => ResourceManager.GetString("PointRoleCategory_Averaged", resourceCulture);
        }

        public static string PointRoleCategory_Control
        {
            get => ResourceManager.GetString("PointRoleCategory_Control", resourceCulture);
        }

        public static string PointRoleCategory_Measured
        {
            get => (string)ResourceManager.GetObject("PointRoleCategory_Measured", resourceCulture);
        }

        public static string PointRoleCategory_Others
        {
            get => (string)ResourceManager.GetObject("PointRoleCategory_Others", resourceCulture);
        }

        public static string PointRoleCategory_Reduced
        {
            get => (string)ResourceManager.GetObject("PointRoleCategory_Reduced", resourceCulture);
        }

        public static string PointRoleCategory_Setup
        {
            get => (string)ResourceManager.GetObject("PointRoleCategory_Setup", resourceCulture);
        }

        public static string PointRoleSelectionKind_All
        {
            get => (string)ResourceManager.GetObject("PointRoleSelectionKind_All", resourceCulture);
        }

        public static string PointRoleSelectionKind_Main
        {
            get => (string)ResourceManager.GetObject("PointRoleSelectionKind_Main", resourceCulture);
        }

        public static string PointRoleSelectionKind_Manual
        {
            get => (string)ResourceManager.GetObject("PointRoleSelectionKind_Manual", resourceCulture);
        }

        public static string PolarStereographic
        {
            get => (string)ResourceManager.GetObject("PolarStereographic", resourceCulture);
        }

        public static string Polygon
        {
            get => (string)ResourceManager.GetObject("Polygon", resourceCulture);
        }

        public static string Polyline
        {
            get => (string)ResourceManager.GetObject("Polyline", resourceCulture);
        }

        public static string Position
        {
            get => (string)ResourceManager.GetObject("Position", resourceCulture);
        }

        public static string PositionDifference
        {
            get => (string)ResourceManager.GetObject("PositionDifference", resourceCulture);
        }

        public static string PositionKind_Automatic
        {
            get => ResourceManager.GetString("PositionKind_Automatic", resourceCulture);
        }
    }

    #pragma warning restore 1591
}
