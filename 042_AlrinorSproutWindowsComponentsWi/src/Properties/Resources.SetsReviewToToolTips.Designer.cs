namespace Alrinor.Sprout.Windows.Components.Wizards.Properties
{
    public partial class Resources
    {
        public static string SOA_SetsReview_ComputedMeanSlDistLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ComputedMeanSlDistLabel", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ComputedMeanVLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ComputedMeanVLabel", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceDifferenceHz
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceDifferenceHz", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceDifferenceHz_Tooltip
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceDifferenceHz_Tooltip", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceDifferenceSlDist
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceDifferenceSlDist", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceDifferenceSlDist_Tooltip
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceDifferenceSlDist_Tooltip", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceDifferenceV
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceDifferenceV", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceDifferenceV_Tooltip
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceDifferenceV_Tooltip", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceOneLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceOneLabel", resourceCulture);
            }
        }

        public static string SOA_SetsReview_FaceTwoLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_FaceTwoLabel", resourceCulture);
            }
        }

        public static string SOA_SetsReview_GridHeader
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_GridHeader", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_DateTime
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_DateTime", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_DHeight
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_DHeight", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_DiffHz
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_DiffHz", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_DiffSlDist
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_DiffSlDist", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_DiffV
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_DiffV", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_Face
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_Face", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_HDist
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_HDist", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_Hz
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_Hz", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_ResHz
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_ResHz", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_ResSlDist
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_ResSlDist", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_ResV
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_ResV", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_SetNr
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_SetNr", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_SlDist
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_SlDist", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_Use
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_Use", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_V
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_V", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Header_VerticalDistance
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Header_VerticalDistance", resourceCulture);
            }
        }

        public static string SOA_SetsReview_NumberOfSetsLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_NumberOfSetsLabel", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ResidualsHz
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ResidualsHz", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ResidualsHz_Tooltip
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ResidualsHz_Tooltip", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ResidualsSlDist
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ResidualsSlDist", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ResidualsSlDist_Tooltip
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ResidualsSlDist_Tooltip", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ResidualsV
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ResidualsV", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ResidualsV_Tooltip
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ResidualsV_Tooltip", resourceCulture);
            }
        }

        public static string SOA_SetsReview_TargetPointIDLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_TargetPointIDLabel", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ToleranceGroup_FaceDifference
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ToleranceGroup_FaceDifference", resourceCulture);
            }
        }

        public static string SOA_SetsReview_ToleranceGroup_Residuals
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_ToleranceGroup_Residuals", resourceCulture);
            }
        }

        public static string SOA_SetsReview_Tolerances
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_Tolerances", resourceCulture);
            }
        }

        public static string SOA_SetsReview_TotalTargetObsLabel
        {
            get
            {
                return ResourceManager.GetString("SOA_SetsReview_TotalTargetObsLabel", resourceCulture);
            }
        }

        public static string SOA_SetupComputation_Header_Azimuth
        {
            get
            {
                return ResourceManager.GetString("SOA_SetupComputation_Header_Azimuth", resourceCulture);
            }
        }

        public static string SOA_Validation_ToolTip_SelectTargets
        {
            get
            {
                return ResourceManager.GetString("SOA_Validation_ToolTip_SelectTargets", resourceCulture);
            }
        }

        public static string SOA_Wizard_Name
        {
            get
            {
                return ResourceManager.GetString("SOA_Wizard_Name", resourceCulture);
            }
        }

        public static string SOA_Wizard_Name_Edit
        {
            get
            {
                return ResourceManager.GetString("SOA_Wizard_Name_Edit", resourceCulture);
            }
        }

        public static string SOA_Wizard_Name_New
        {
            get
            {
                return ResourceManager.GetString("SOA_Wizard_Name_New", resourceCulture);
            }
        }

        public static string SOAWizard_PageResultsName
        {
            get
            {
                return ResourceManager.GetString("SOAWizard_PageResultsName", resourceCulture);
            }
        }

        public static string SOAWizard_PageSelectPointsName
        {
            get
            {
                return ResourceManager.GetString("SOAWizard_PageSelectPointsName", resourceCulture);
            }
        }

        public static string SOAWizard_PageSelectSetupName
        {
            get
            {
                return ResourceManager.GetString("SOAWizard_PageSelectSetupName", resourceCulture);
            }
        }

        public static string SOAWizard_PageSetsReviewName
        {
            get
            {
                return ResourceManager.GetString("SOAWizard_PageSetsReviewName", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationApplyToObservationsLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationApplyToObservationsLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationOrientationAzimuthLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationOrientationAzimuthLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationOrientationCorrectionLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationOrientationCorrectionLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationSdEastLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationSdEastLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationSdHeightLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationSdHeightLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationSdNorthLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationSdNorthLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationSdOrientationAzimuthLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationSdOrientationAzimuthLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ComputationStationPointLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ComputationStationPointLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DateTime
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DateTime", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DeltaDist
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DeltaDist", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DeltaEasting
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DeltaEasting", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DeltaHeight
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DeltaHeight", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DeltaHz
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DeltaHz", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DeltaNorthing
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DeltaNorthing", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_DeltaSlopeDist
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_DeltaSlopeDist", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_PointId
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_PointId", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_PointRole
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_PointRole", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_ReflectorType
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_ReflectorType", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_TargetHeight
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_TargetHeight", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_Header_TargetUsage
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_Header_TargetUsage", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_PageName
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_PageName", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeENHeight
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeENHeight", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeENHeightOri
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeENHeightOri", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeENOri
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeENOri", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeHeight
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeHeight", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeHgt
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeHgt", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeOri
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeOri", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeOriAndHgt
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeOriAndHgt", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersComputeScaleLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersComputeScaleLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_ParametersMethodLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_ParametersMethodLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_TargetInfoLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_TargetInfoLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_TolerancesHeightLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_TolerancesHeightLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_TolerancesLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_TolerancesLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_TolerancesOrientationLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_TolerancesOrientationLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupComputation_TolerancesPositionLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupComputation_TolerancesPositionLabel", resourceCulture);
            }
        }

        public static string StationSetup_SetupObservations_FromGroupName
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupObservations_FromGroupName", resourceCulture);
            }
        }

        public static string StationSetup_SetupObservations_PageName
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupObservations_PageName", resourceCulture);
            }
        }

        public static string StationSetup_SetupObservations_UseForGroupName
        {
            get
            {
                return ResourceManager.GetString("StationSetup_SetupObservations_UseForGroupName", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_DateTimeLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_DateTimeLabel", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_HelpLabel1
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_HelpLabel1", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_HelpLabel2
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_HelpLabel2", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_HelpLabel3
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_HelpLabel3", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_HelpLabel4
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_HelpLabel4", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_InstrumentHeightLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_InstrumentHeightLabel", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_InstrumentLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_InstrumentLabel", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_KnownBacksight
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_KnownBacksight", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_KnownOrientation
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_KnownOrientation", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_MethodLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_MethodLabel", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_MultipleBacksights
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_MultipleBacksights", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_OrientToLine
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_OrientToLine", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_PageName
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_PageName", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_Resection
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_Resection", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_ResectionHelmert
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_ResectionHelmert", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_StationPointLabel
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_StationPointLabel", resourceCulture);
            }
        }

        public static string StationSetup_StationMethod_TransferHeight
        {
            get
            {
                return ResourceManager.GetString("StationSetup_StationMethod_TransferHeight", resourceCulture);
            }
        }

        public static string StationSetup_Wizard_Edit
        {
            get
            {
                return ResourceManager.GetString("StationSetup_Wizard_Edit", resourceCulture);
            }
        }

        public static string StationSetup_Wizard_Name
        {
            get
            {
                return ResourceManager.GetString("StationSetup_Wizard_Name", resourceCulture);
            }
        }

        public static string StationWizard_PointID_already_exists
        {
            get
            {
                return ResourceManager.GetString("StationWizard_PointID_already_exists", resourceCulture);
            }
        }

        public static string ToolTip_Field_Must_Not_Be_Empty
        {
            get
            {
                return ResourceManager.GetString("ToolTip_Field_Must_Not_Be_Empty", resourceCulture);
            }
        }

        public static string ToolTip_Field_Name_Is_Empty_Or_Already_Exists
        {
            get
            {
                return ResourceManager.GetString("ToolTip_Field_Name_Is_Empty_Or_Already_Exists", resourceCulture);
            }
        }

        public static string ToolTip_InvalidCSCSModel
        {
            get
            {
                return ResourceManager.GetString("ToolTip_InvalidCSCSModel", resourceCulture);
            }
        }

        public static string ToolTip_InvalidDatumTransformation
        {
            get
            {
                return ResourceManager.GetString("ToolTip_InvalidDatumTransformation", resourceCulture);
            }
        }
    }
}
