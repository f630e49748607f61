namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        public static string WalkthroughCreator_DefaultCameraFlightTemplate_Name => 
            ResourceManager.GetString("WalkthroughCreator_DefaultCameraFlightTemplate_Name", resourceCulture);

        public static string WalkthroughCreator_DefaultViewPointName => 
            ResourceManager.GetString("WalkthroughCreator_DefaultViewPointName", resourceCulture);

        public static string WalkthroughCreator_Direction => 
            ResourceManager.GetString("WalkthroughCreator_Direction", resourceCulture);

        public static string WalkthroughCreator_Direction_Back => 
            ResourceManager.GetString("WalkthroughCreator_Direction_Back", resourceCulture);

        public static string WalkthroughCreator_Direction_Bottom => 
            ResourceManager.GetString("WalkthroughCreator_Direction_Bottom", resourceCulture);

        public static string WalkthroughCreator_Direction_Front => 
            ResourceManager.GetString("WalkthroughCreator_Direction_Front", resourceCulture);

        public static string WalkthroughCreator_Direction_Left => 
            ResourceManager.GetString("WalkthroughCreator_Direction_Left", resourceCulture);

        public static string WalkthroughCreator_Direction_Right => 
            ResourceManager.GetString("WalkthroughCreator_Direction_Right", resourceCulture);

        public static string WalkthroughCreator_Direction_Top => 
            ResourceManager.GetString("WalkthroughCreator_Direction_Top", resourceCulture);

        public static string WalkthroughCreator_DisplayName => 
            ResourceManager.GetString("WalkthroughCreator_DisplayName", resourceCulture);

        public static string WalkthroughCreator_Distance => 
            ResourceManager.GetString("WalkthroughCreator_Distance", resourceCulture);

        public static string WalkthroughCreator_Distance_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_Distance_ToolTip", resourceCulture);

        public static string WalkthroughCreator_Duration => 
            ResourceManager.GetString("WalkthroughCreator_Duration", resourceCulture);

        public static string WalkthroughCreator_Extended => 
            ResourceManager.GetString("WalkthroughCreator_Extended", resourceCulture);

        public static string WalkthroughCreator_FastBackward => 
            ResourceManager.GetString("WalkthroughCreator_FastBackward", resourceCulture);

        public static string WalkthroughCreator_FastForward => 
            ResourceManager.GetString("WalkthroughCreator_FastForward", resourceCulture);

        public static string WalkthroughCreator_Feature => 
            ResourceManager.GetString("WalkthroughCreator_Feature", resourceCulture);

        public static string WalkthroughCreator_FlyAlongSelection_DisplayName => 
            ResourceManager.GetString("WalkthroughCreator_FlyAlongSelection_DisplayName", resourceCulture);

        public static string WalkthroughCreator_FlyAlongSelection_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_FlyAlongSelection_ToolTip", resourceCulture);

        public static string WalkthroughCreator_Flythrough => 
            ResourceManager.GetString("WalkthroughCreator_Flythrough", resourceCulture);

        public static string WalkthroughCreator_FlythroughTemplate => 
            ResourceManager.GetString("WalkthroughCreator_FlythroughTemplate", resourceCulture);

        public static string WalkthroughCreator_FramesPerSecond => 
            ResourceManager.GetString("WalkthroughCreator_FramesPerSecond", resourceCulture);

        public static string WalkthroughCreator_FramesPerSecondAbbreviation => 
            ResourceManager.GetString("WalkthroughCreator_FramesPerSecondAbbreviation", resourceCulture);

        public static string WalkthroughCreator_GoToEnd => 
            ResourceManager.GetString("WalkthroughCreator_GoToEnd", resourceCulture);

        public static string WalkthroughCreator_GoToStart => 
            ResourceManager.GetString("WalkthroughCreator_GoToStart", resourceCulture);

        public static string WalkthroughCreator_LookAroundViewPoint_DisplayName => 
            ResourceManager.GetString("WalkthroughCreator_LookAroundViewPoint_DisplayName", resourceCulture);

        public static string WalkthroughCreator_LookAroundViewPoint_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_LookAroundViewPoint_ToolTip", resourceCulture);

        public static string WalkthroughCreator_LookAt => 
            ResourceManager.GetString("WalkthroughCreator_LookAt", resourceCulture);

        public static string WalkthroughCreator_LookAtPosition => 
            ResourceManager.GetString("WalkthroughCreator_LookAtPosition", resourceCulture);

        public static string WalkthroughCreator_LookAtTrajectory => 
            ResourceManager.GetString("WalkthroughCreator_LookAtTrajectory", resourceCulture);

        public static string WalkthroughCreator_Method => 
            ResourceManager.GetString("WalkthroughCreator_Method", resourceCulture);

        public static string WalkthroughCreator_Name => 
            ResourceManager.GetString("WalkthroughCreator_Name", resourceCulture);

        public static string WalkthroughCreator_NewViewPoint => 
            ResourceManager.GetString("WalkthroughCreator_NewViewPoint", resourceCulture);

        public static string WalkthroughCreator_Offset => 
            ResourceManager.GetString("WalkthroughCreator_Offset", resourceCulture);

        public static string WalkthroughCreator_OffsetLength => 
            ResourceManager.GetString("WalkthroughCreator_OffsetLength", resourceCulture);

        public static string WalkthroughCreator_OffsetLength_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_OffsetLength_ToolTip", resourceCulture);

        public static string WalkthroughCreator_OffsetRight => 
            ResourceManager.GetString("WalkthroughCreator_OffsetRight", resourceCulture);

        public static string WalkthroughCreator_OffsetRight_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_OffsetRight_ToolTip", resourceCulture);

        public static string WalkthroughCreator_OffsetUp => 
            ResourceManager.GetString("WalkthroughCreator_OffsetUp", resourceCulture);

        public static string WalkthroughCreator_OffsetUp_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_OffsetUp_ToolTip", resourceCulture);

        public static string WalkthroughCreator_OrbitViewPoint_DisplayName => 
            ResourceManager.GetString("WalkthroughCreator_OrbitViewPoint_DisplayName", resourceCulture);

        public static string WalkthroughCreator_OrbitViewPoint_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_OrbitViewPoint_ToolTip", resourceCulture);

        public static string WalkthroughCreator_Output => 
            ResourceManager.GetString("WalkthroughCreator_Output", resourceCulture);

        public static string WalkthroughCreator_Pause => 
            ResourceManager.GetString("WalkthroughCreator_Pause", resourceCulture);

        public static string WalkthroughCreator_Play => 
            ResourceManager.GetString("WalkthroughCreator_Play", resourceCulture);

        public static string WalkthroughCreator_PositionFromCamera_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_PositionFromCamera_ToolTip", resourceCulture);

        public static string WalkthroughCreator_PositionFromSelection_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_PositionFromSelection_ToolTip", resourceCulture);

        public static string WalkthroughCreator_Preview => 
            ResourceManager.GetString("WalkthroughCreator_Preview", resourceCulture);

        public static string WalkthroughCreator_Publish => 
            ResourceManager.GetString("WalkthroughCreator_Publish", resourceCulture);

        public static string WalkthroughCreator_Reload => 
            ResourceManager.GetString("WalkthroughCreator_Reload", resourceCulture);

        public static string WalkthroughCreator_RemoveViewPoint_ToolTip => 
            ResourceManager.GetString("WalkthroughCreator_RemoveViewPoint_ToolTip", resourceCulture);

        public static string WalkthroughCreator_Resolution => 
            ResourceManager.GetString("WalkthroughCreator_Resolution", resourceCulture);

        public static string WalkthroughCreator_RotationAxis => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis", resourceCulture);

        public static string WalkthroughCreator_RotationAxis_EastingCCW => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis_EastingCCW", resourceCulture);

        public static string WalkthroughCreator_RotationAxis_EastingCW => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis_EastingCW", resourceCulture);

        public static string WalkthroughCreator_RotationAxis_HeightCCW => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis_HeightCCW", resourceCulture);

        public static string WalkthroughCreator_RotationAxis_HeightCW => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis_HeightCW", resourceCulture);

        public static string WalkthroughCreator_RotationAxis_NorthingCCW => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis_NorthingCCW", resourceCulture);

        public static string WalkthroughCreator_RotationAxis_NorthingCW => 
            ResourceManager.GetString("WalkthroughCreator_RotationAxis_NorthingCW", resourceCulture);

        public static string WalkthroughCreator_SaveAs => 
            ResourceManager.GetString("WalkthroughCreator_SaveAs", resourceCulture);

        public static string WalkthroughCreator_SecondsAbbreviation => 
            ResourceManager.GetString("WalkthroughCreator_SecondsAbbreviation", resourceCulture);

        public static string WalkthroughCreator_SelectFeature => 
            ResourceManager.GetString("WalkthroughCreator_SelectFeature", resourceCulture);

        public static string WalkthroughCreator_SelectTechnicalPoint => 
            ResourceManager.GetString("WalkthroughCreator_SelectTechnicalPoint", resourceCulture);

        public static string WalkthroughCreator_Settings => 
            ResourceManager.GetString("WalkthroughCreator_Settings", resourceCulture);

        public static string WalkthroughCreator_StepBack => 
            ResourceManager.GetString("WalkthroughCreator_StepBack", resourceCulture);

        public static string WalkthroughCreator_StepForward => 
            ResourceManager.GetString("WalkthroughCreator_StepForward", resourceCulture);

        public static string WalkthroughCreator_Stop => 
            ResourceManager.GetString("WalkthroughCreator_Stop", resourceCulture);

        public static string WalkthroughCreator_Template => 
            ResourceManager.GetString("WalkthroughCreator_Template", resourceCulture);

        public static string WalkthroughCreator_VideoFormat => 
            ResourceManager.GetString("WalkthroughCreator_VideoFormat", resourceCulture);

        public static string WalkthroughCreator_ViewPoint => 
            ResourceManager.GetString("WalkthroughCreator_ViewPoint", resourceCulture);

        public static string WalkthroughCreator_ViewPoints => 
            ResourceManager.GetString("WalkthroughCreator_ViewPoints", resourceCulture);

        public static string WalkthroughCreator_ZenithAngle => 
            ResourceManager.GetString("WalkthroughCreator_ZenithAngle", resourceCulture);

        public static string WindowsTitle_ProjectCodeManager => 
            ResourceManager.GetString("WindowsTitle_ProjectCodeManager", resourceCulture);

        public static string YesNoComboBox_No => 
            ResourceManager.GetString("YesNoComboBox_No", resourceCulture);

        public static string YesNoComboBox_Yes => 
            ResourceManager.GetString("YesNoComboBox_Yes", resourceCulture);
    }
}
