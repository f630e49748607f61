/*
 * Exposes wizard texts as static properties that query the resource manager on every read, in the
 * culture held by resourceCulture. When resourceCulture is null, the current UI culture is used.
 * Nothing is cached, so a culture change shows on the next read. Each key is a string literal, so
 * renaming a property leaves its key unchanged. A key with no entry in resources that are present
 * gives null rather than an exception.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.Properties
{
    /// <summary>
    /// Texts the wizards read that no designer piece declares in plain form (Resources.EncodedKeys.Designer.cs reads its keys through
    /// obfuscator helpers and stays out): each is looked up under its own name, as the designer pieces do.
    /// </summary>
    public partial class Resources
    {
        public static string BusyMessage_DetermineTransformation => ResourceManager.GetString("BusyMessage_DetermineTransformation", resourceCulture);

        /// <summary>
        /// The lookup string is written out by hand, so a typo in it still compiles and only shows
        /// as a null text at run time.
        /// </summary>
        public static string Exception_Debug_TraverseWizardViewModel_CreateTraverse_NoPointSelected => ResourceManager.GetString("Exception_Debug_TraverseWizardViewModel_CreateTraverse_NoPointSelected", resourceCulture);

        /// <summary>
        /// The text is returned as stored, so any placeholders in it stay unfilled and formatting
        /// is left to the caller.
        /// </summary>
        public static string ExtractTraverseViewModel_StartPointRoleLabel_Format => ResourceManager.GetString("ExtractTraverseViewModel_StartPointRoleLabel_Format", resourceCulture);

        public static string TraverseWizard_ExtractTraverseViewModel_SetupsHeader => ResourceManager.GetString("TraverseWizard_ExtractTraverseViewModel_SetupsHeader", resourceCulture);

        public static string TraverseWizard_ExtractTraverseViewModel_TraverseTechniqueGroupHeader => ResourceManager.GetString("TraverseWizard_ExtractTraverseViewModel_TraverseTechniqueGroupHeader", resourceCulture);

        /// <summary>
        /// Global_Identifier_* and Heading* are separate keys, so each pair can hold different
        /// easting and northing texts, and a change to one pair does not reach the other.
        /// </summary>
        public static string Global_Identifier_Easting => ResourceManager.GetString("Global_Identifier_Easting", resourceCulture);

        public static string Global_Identifier_Northing => ResourceManager.GetString("Global_Identifier_Northing", resourceCulture);

        public static string HeadingEasting => ResourceManager.GetString("HeadingEasting", resourceCulture);

        public static string HeadingNorthing => ResourceManager.GetString("HeadingNorthing", resourceCulture);

        public static string LabelTraverseRole => ResourceManager.GetString("LabelTraverseRole", resourceCulture);

        public static string PropertyName_Setup => ResourceManager.GetString("PropertyName_Setup", resourceCulture);

        public static string ShiftRotateScaleWizard_InitializeTransformationParameters_TransformationComputationKind => ResourceManager.GetString("ShiftRotateScaleWizard_InitializeTransformationParameters_TransformationComputationKind", resourceCulture);

        public static string StringExportInformation => ResourceManager.GetString("StringExportInformation", resourceCulture);

        public static string TPSTraverseBalanceMethod_NoAngleDistribution => ResourceManager.GetString("TPSTraverseBalanceMethod_NoAngleDistribution", resourceCulture);

        public static string ToolTip_TooManyPoints => ResourceManager.GetString("ToolTip_TooManyPoints", resourceCulture);

        /// <summary>
        /// By default the resource manager matches keys case-sensitively, so the casing of each
        /// literal must match its entry exactly.
        /// </summary>
        public static string Wizard_Georeferencing_Northing_Easting => ResourceManager.GetString("Wizard_Georeferencing_Northing_Easting", resourceCulture);

        public static string Wizard_Georeferencing_PointColumnHeader => ResourceManager.GetString("Wizard_Georeferencing_PointColumnHeader", resourceCulture);

        public static string Wizard_GroundControlPoints_UseAsGroundControlPoint => ResourceManager.GetString("Wizard_GroundControlPoints_UseAsGroundControlPoint", resourceCulture);

        public static string Wizard_GroundControlPoints_UseAsVerificationGroundControlPoint => ResourceManager.GetString("Wizard_GroundControlPoints_UseAsVerificationGroundControlPoint", resourceCulture);

        public static string Wizard_GroundControlPoints_ZoomAll => ResourceManager.GetString("Wizard_GroundControlPoints_ZoomAll", resourceCulture);

        /// <summary>
        /// The seven Wizard_LevelLineProcessing_ keys are separate entries, each looked up on its
        /// own.
        /// </summary>
        public static string Wizard_LevelLineProcessing_Calculation_PageName => ResourceManager.GetString("Wizard_LevelLineProcessing_Calculation_PageName", resourceCulture);

        public static string Wizard_LevelLineProcessing_Calculation_SelectEndPoint => ResourceManager.GetString("Wizard_LevelLineProcessing_Calculation_SelectEndPoint", resourceCulture);

        public static string Wizard_LevelLineProcessing_Calculation_SelectPoint => ResourceManager.GetString("Wizard_LevelLineProcessing_Calculation_SelectPoint", resourceCulture);

        public static string Wizard_LevelLineProcessing_Calculation_SelectStartPoint => ResourceManager.GetString("Wizard_LevelLineProcessing_Calculation_SelectStartPoint", resourceCulture);

        public static string Wizard_LevelLineProcessing_DisplayName => ResourceManager.GetString("Wizard_LevelLineProcessing_DisplayName", resourceCulture);

        public static string Wizard_LevelLineProcessing_Results_PageName => ResourceManager.GetString("Wizard_LevelLineProcessing_Results_PageName", resourceCulture);

        public static string Wizard_LevelLineProcessing_Settings_PageName => ResourceManager.GetString("Wizard_LevelLineProcessing_Settings_PageName", resourceCulture);

        public static string Wizard_MeasureForesight_Settings_ForesightsMissing => ResourceManager.GetString("Wizard_MeasureForesight_Settings_ForesightsMissing", resourceCulture);

        public static string Wizard_PART_AdjustmentMethod => ResourceManager.GetString("Wizard_PART_AdjustmentMethod", resourceCulture);

        /// <summary>
        /// A text added here needs both a property and a resource entry under the same key.
        /// </summary>
        public static string Wizard_Transformation_DefaultName => ResourceManager.GetString("Wizard_Transformation_DefaultName", resourceCulture);
    }
}
