namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {

        public static string TransformationReport_Use 
        {
            get
            {
                return ResourceManager.GetString("TransformationReport_Use", resourceCulture);
            }
        }

        public static string TransformationReport_WGS84CartesianX
        {
            get
            {
                return ResourceManager.GetString("TransformationReport_WGS84CartesianX", resourceCulture);
            }
        }

        public static string TransformationReport_WGS84CartesianY
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TransformationReport_WGS84CartesianY", resourceCulture);
            }
        }

        public static string TransformationReport_WGS84CartesianZ
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TransformationReport_WGS84CartesianZ", resourceCulture);
            }
        }

        public static string TransformationReport_X
        {
            get
            {
                return ResourceManager.GetString("TransformationReport_X", resourceCulture);
            }
        }

        public static string TransformationReport_Y
        {
            get
            {
                return ResourceManager.GetString("TransformationReport_Y", resourceCulture);
            }
        }

        public static string TransformationReport_Z
        {
            get
            {
                return ResourceManager.GetString("TransformationReport_Z", resourceCulture);
            }
        }

        public static string TraverseReport_1DAccuracy 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_1DAccuracy", resourceCulture);
            }
        }

        public static string TraverseReport_2DAccuracy
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_2DAccuracy", resourceCulture);
            }
        }

        public static string TraverseReport_2DTransformation
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_2DTransformation", resourceCulture);
            }
        }

        public static string TraverseReport_AbsoluteDifferences
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AbsoluteDifferences", resourceCulture);
            }
        }

        public static string TraverseReport_AdjustedAzimuth 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AdjustedAzimuth", resourceCulture);
            }
        }

        public static string TraverseReport_AdjustmentPerAngle
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AdjustmentPerAngle", resourceCulture);
            }
        }

        public static string TraverseReport_AfterAdjustment
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AfterAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_AfterAngleAdjustment
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_AfterAngleAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_AngleBalancing
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AngleBalancing", resourceCulture);
            }
        }

        public static string TraverseReport_AngularMisclosure
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AngularMisclosure", resourceCulture);
            }
        }

        public static string TraverseReport_AppliedScale 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AppliedScale", resourceCulture);
            }
        }

        public static string TraverseReport_AppliedScaleToObservations
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AppliedScaleToObservations", resourceCulture);
            }
        }

        public static string TraverseReport_AtStation 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_AtStation", resourceCulture);
            }
        }

        public static string TraverseReport_Azimuth
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Azimuth", resourceCulture);
            }
        }

        public static string TraverseReport_Backsight
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Backsight", resourceCulture);
            }
        }

        public static string TraverseReport_BalancingMethod
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_BalancingMethod", resourceCulture);
            }
        }

        public static string TraverseReport_BeforeAdjustment
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_BeforeAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_CommonPoints
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_CommonPoints", resourceCulture);
            }
        }

        public static string TraverseReport_ComputedAccuracy
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_ComputedAccuracy", resourceCulture);
            }
        }

        public static string TraverseReport_ComputedAccuracyBeforeAdjustment 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ComputedAccuracyBeforeAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_ComputedBefore
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ComputedBefore", resourceCulture);
            }
        }

        public static string TraverseReport_ComputedScale
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ComputedScale", resourceCulture);
            }
        }

        public static string TraverseReport_Correction 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Correction", resourceCulture);
            }
        }

        public static string TraverseReport_Corrections
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_Corrections", resourceCulture);
            }
        }

        public static string TraverseReport_CrossError
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_CrossError", resourceCulture);
            }
        }

        public static string TraverseReport_DateTime
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_DateTime", resourceCulture);
            }
        }

        public static string TraverseReport_Delta
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Delta", resourceCulture);
            }
        }

        public static string TraverseReport_DeltaEasting
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_DeltaEasting", resourceCulture);
            }
        }

        public static string TraverseReport_DeltaHeight
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_DeltaHeight", resourceCulture);
            }
        }

        public static string TraverseReport_DeltaNorthing
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_DeltaNorthing", resourceCulture);
            }
        }

        public static string TraverseReport_Departure
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_Departure", resourceCulture);
            }
        }

        public static string TraverseReport_Description 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Description", resourceCulture);
            }
        }

        public static string TraverseReport_Difference
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_Difference", resourceCulture);
            }
        }

        public static string TraverseReport_DirectionOfError
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_DirectionOfError", resourceCulture);
            }
        }

        public static string TraverseReport_Distance
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Distance", resourceCulture);
            }
        }

        public static string TraverseReport_DistanceReview
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_DistanceReview", resourceCulture);
            }
        }

        public static string TraverseReport_EndAzimuth 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_EndAzimuth", resourceCulture);
            }
        }

        public static string TraverseReport_EndForesight
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_EndForesight", resourceCulture);
            }
        }

        public static string TraverseReport_EndPoint
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_EndPoint", resourceCulture);
            }
        }

        public static string TraverseReport_EndStation
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_EndStation", resourceCulture);
            }
        }

        public static string TraverseReport_Face
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Face", resourceCulture);
            }
        }

        public static string TraverseReport_Foresight
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_Foresight", resourceCulture);
            }
        }

        public static string TraverseReport_Height
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Height", resourceCulture);
            }
        }

        public static string TraverseReport_HeightAfterAdjustment
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HeightAfterAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_HeightBalancing
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HeightBalancing", resourceCulture);
            }
        }

        public static string TraverseReport_HeightBeforeAdjustment 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HeightBeforeAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_HeightError
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HeightError", resourceCulture);
            }
        }

        public static string TraverseReport_HeightMisclosure 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HeightMisclosure", resourceCulture);
            }
        }

        public static string TraverseReport_HeightMisclosureColon 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HeightMisclosureColon", resourceCulture);
            }
        }

        public static string TraverseReport_Horizontal
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Horizontal", resourceCulture);
            }
        }

        public static string TraverseReport_HorizontalAngle
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HorizontalAngle", resourceCulture);
            }
        }

        public static string TraverseReport_HorizontalDistance_Abbreviated 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HorizontalDistance_Abbreviated", resourceCulture);
            }
        }

        public static string TraverseReport_HorizontalDistanceShort
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_HorizontalDistanceShort", resourceCulture);
            }
        }

        public static string TraverseReport_InstrumentHeight
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_InstrumentHeight", resourceCulture);
            }
        }

        public static string TraverseReport_Latitude 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Latitude", resourceCulture);
            }
        }

        public static string TraverseReport_LengthError
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_LengthError", resourceCulture);
            }
        }

        public static string TraverseReport_LengthOfError
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_LengthOfError", resourceCulture);
            }
        }

        public static string TraverseReport_LinearMisclosure
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_LinearMisclosure", resourceCulture);
            }
        }

        public static string TraverseReport_MaxAngularError
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_MaxAngularError", resourceCulture);
            }
        }

        public static string TraverseReport_MaxCrossError
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_MaxCrossError", resourceCulture);
            }
        }

        public static string TraverseReport_MaxHeightCorrection
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_MaxHeightCorrection", resourceCulture);
            }
        }

        public static string TraverseReport_MaxHeightError
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_MaxHeightError", resourceCulture);
            }
        }

        public static string TraverseReport_MaxLengthError
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_MaxLengthError", resourceCulture);
            }
        }

        public static string TraverseReport_MenuItem 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_MenuItem", resourceCulture);
            }
        }

        public static string TraverseReport_MiscloseInHeight
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_MiscloseInHeight", resourceCulture);
            }
        }

        public static string TraverseReport_MisclosureInDeparture
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_MisclosureInDeparture", resourceCulture);
            }
        }

        public static string TraverseReport_MisclosureInLatitude
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_MisclosureInLatitude", resourceCulture);
            }
        }

        public static string TraverseReport_MisclosurePoint 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_MisclosurePoint", resourceCulture);
            }
        }

        public static string TraverseReport_New 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_New", resourceCulture);
            }
        }

        public static string TraverseReport_NewHeight
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_NewHeight", resourceCulture);
            }
        }

        public static string TraverseReport_NewSurveyGrid
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_NewSurveyGrid", resourceCulture);
            }
        }

        public static string TraverseReport_ObservationReview
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ObservationReview", resourceCulture);
            }
        }

        public static string TraverseReport_Operator
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Operator", resourceCulture);
            }
        }

        public static string TraverseReport_OriginalSurveyGrid
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_OriginalSurveyGrid", resourceCulture);
            }
        }

        public static string TraverseReport_ParamU
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ParamU", resourceCulture);
            }
        }

        public static string TraverseReport_ParamV 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ParamV", resourceCulture);
            }
        }

        public static string TraverseReport_Point
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Point", resourceCulture);
            }
        }

        public static string TraverseReport_PointRole 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_PointRole", resourceCulture);
            }
        }

        public static string TraverseReport_ProcessingParameters 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ProcessingParameters", resourceCulture);
            }
        }

        public static string TraverseReport_Reduced
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Reduced", resourceCulture);
            }
        }

        public static string TraverseReport_ReducedAzimuth
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ReducedAzimuth", resourceCulture);
            }
        }

        public static string TraverseReport_ReducedObservations
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_ReducedObservations", resourceCulture);
            }
        }

        public static string TraverseReport_RelativeDifferences 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_RelativeDifferences", resourceCulture);
            }
        }

        public static string TraverseReport_ResidualHz
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ResidualHz", resourceCulture);
            }
        }

        public static string TraverseReport_ResidualSlopeDist
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ResidualSlopeDist", resourceCulture);
            }
        }

        public static string TraverseReport_ResidualV
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_ResidualV", resourceCulture);
            }
        }

        public static string TraverseReport_Rotation
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Rotation", resourceCulture);
            }
        }

        public static string TraverseReport_Setup 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Setup", resourceCulture);
            }
        }

        public static string TraverseReport_ShiftEasting 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ShiftEasting", resourceCulture);
            }
        }

        public static string TraverseReport_ShiftNorthing
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_ShiftNorthing", resourceCulture);
            }
        }

        public static string TraverseReport_SlopeDistance_Abbreviated 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_SlopeDistance_Abbreviated", resourceCulture);
            }
        }

        public static string TraverseReport_StartAzimuth
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_StartAzimuth", resourceCulture);
            }
        }

        public static string TraverseReport_StartBacksight
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_StartBacksight", resourceCulture);
            }
        }

        public static string TraverseReport_StartPoint 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_StartPoint", resourceCulture);
            }
        }

        public static string TraverseReport_StartStation
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_StartStation", resourceCulture);
            }
        }

        public static string TraverseReport_Station
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Station", resourceCulture);
            }
        }

        public static string TraverseReport_StationColon
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_StationColon", resourceCulture);
            }
        }

        public static string TraverseReport_StationCoordinates
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_StationCoordinates", resourceCulture);
            }
        }

        public static string TraverseReport_StationDifferences
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_StationDifferences", resourceCulture);
            }
        }

        public static string TraverseReport_StationScale
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_StationScale", resourceCulture);
            }
        }

        public static string TraverseReport_TargetHeight
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_TargetHeight", resourceCulture);
            }
        }

        public static string TraverseReport_TimeAndDate
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TimeAndDate", resourceCulture);
            }
        }

        public static string TraverseReport_Title 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Title", resourceCulture);
            }
        }

        public static string TraverseReport_Tolerances
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_Tolerances", resourceCulture);
            }
        }

        public static string TraverseReport_ToolTip
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_ToolTip", resourceCulture);
            }
        }

        public static string TraverseReport_TotalLength
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TotalLength", resourceCulture);
            }
        }

        public static string TraverseReport_TransformationParameters 
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_TransformationParameters", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseAdjustment
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TraverseAdjustment", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseAdjustmentMethod 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TraverseAdjustmentMethod", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseDetails
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TraverseDetails", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseHeightMisclosure
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TraverseHeightMisclosure", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseID 
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TraverseID", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseLengthMisclosure
        {
            get
            {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("TraverseReport_TraverseLengthMisclosure", resourceCulture);
            }
        }

        public static string TraverseReport_TraverseLinearMisclosure
        {
            get
            {
                return ResourceManager.GetString("TraverseReport_TraverseLinearMisclosure", resourceCulture);
            }
        }
    }
}
