namespace Alrinor.Sprout.Windows.Components.Wizards.Properties;
public partial class Resources
{
    public static string Wizard_GroundControlPoints_UpdateOrientationOnFinish
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(72528), resourceCulture);
        }
    }
    public static string Wizard_GroundControlPoints_UseAsGroundControlPoint
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(72636), resourceCulture);
        }
    }
    public static string Wizard_GroundControlPoints_UseAsVerificationGroundControlPoint
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(72740), resourceCulture);
        }
    }
    public static string Wizard_GroundControlPoints_View
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(72868), resourceCulture);
        }
    }
    public static string Wizard_GroundControlPoints_ZoomAll
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(72934), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_ApplyEarthCurvatureCorrection
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(73006), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Azimuth
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(73146), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Backsight
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(73242), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_CalibrationTemperature
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(73342), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Category_LevelObservations
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(73468), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Category_LineLoopMisclosure
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(73602), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_DistanceBalance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(73738), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_ExpansionCoefficient
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(73850), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Fall
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(73972), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Foresight
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(74062), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_HeightDifference
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(74162), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_HeightDifferenceCorrection
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(74276), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_HeightErrorPerPoint
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(74410), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_HorizontalDistance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(74530), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Intermediate
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(74648), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_IsActive
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(74754), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Kind
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(74852), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Length
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(74942), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_MeanStandardDeviation
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75036), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_MeasureMode
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75160), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Misclosure
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(75264), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_NumberOfMeasurements
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(75366), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_PageName
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75488), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_PointId
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75586), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Rise
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(75682), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_SelectEndPoint
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75772), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_SelectPoint
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75882), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_SelectStartPoint
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(75986), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Spread
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(76100), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_StandardDeviation
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(76194), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_StationBacksightsDifference
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(76310), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_StationDifference
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(76446), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_StationForesightsDifference
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(76562), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_Temperature
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(76698), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_TotalDistance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(76802), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_TotalDistanceBalance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(76910), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Calculation_TotalStationDifference
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(77032), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_DisplayName
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(77158), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Category_LevelLine
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(77238), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Category_Points
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(77348), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Category_Results
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(77452), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_PageName
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(77558), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_AdjustmentMethod
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(77648), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_AllowableMisclosure
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(77772), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_DateTime
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(77902), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_DeltaHeight
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(78010), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_EndPointId
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(78124), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_Height
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(78236), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_HeightDifference
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(78340), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_HeightErrorPerPoint
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(78464), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_Length
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(78594), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_Method
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(78698), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_Misclosure
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(78802), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_Name
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(78914), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_PointId
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(79014), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_StaffCorrections
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(79120), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Results_Property_StartPointId
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(79244), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Category_LevelLine
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(79360), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Category_Parameters
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(79472), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Category_StaffCorrections
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(79586), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Category_Tolerances
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(79712), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_ExpansionCoefficient_Unit
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(79826), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_PageName
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(79952), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_AdjustmentMethod
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(80044), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_AdjustmentMethod_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(80170), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_AllowableMisclosure
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(80312), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_AllowableMisclosure_ToolTip
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(80444), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_CalibrationTemperature
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(80592), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_CalibrationTemperature_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(80730), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_ComputedMaxLevelLineError_VariableA
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(80884), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_ComputedMaxLevelLineError_VariableB
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(81048), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_DistanceBalance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(81212), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_DistanceBalance_ToolTip
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(81336), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_DoubleObservationCheck
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(81476), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_DoubleObservationCheck_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(81614), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_ExpansionCoefficient
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(81768), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_ExpansionCoefficient_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(81902), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_HeightErrorPerPoint
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(82052), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_HeightErrorPerPoint_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(82184), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_HeightSpread
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(82332), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_HeightSpread_ToolTip
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(82450), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_MaxDifferenceFromFixedHeight
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(82584), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_MaxDifferenceFromFixedHeight_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(82734), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_MaxSightDistance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(82900), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_MaxSightDistance_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83026), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_Method
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83168), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_MinGroundClearance
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83274), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_MinGroundClearance_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83404), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_Misclosure
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83550), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_Name
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(83664), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_StakeoutDifference
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83766), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_StakeoutDifference_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(83896), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_StationDifference
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84042), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_StationDifference_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84170), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_Temperature
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84314), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_Temperature_ToolTip
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84430), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_UseStaffCorrections
    {
        get
        {
            return ResourceManager.GetString(EncodedStrings.StringDecoder.Decode(84562), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_Property_UseToleranceChecks
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84694), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_SubCategory_LevelLineTolerances
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84824), resourceCulture);
        }
    }
    public static string Wizard_LevelLineProcessing_Settings_SubCategory_Observations
    {
        get
        {
            return ResourceManager.GetString((string)DecodeResourceKey(84962), resourceCulture);
        }
    }
}
