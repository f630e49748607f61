namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Defines keys for the InfrastructureStationLabelBase
    /// </summary>
    public static class InfrastructureStationLabelBaseKeys
    {
        /// <summary>
        /// translation key for the property definition "Start station or Chainage".
        /// </summary>
        public const string CreateNewAlignmentPropertyDefinitionStartStationOrChainage = "CreateNewAlignmentPropertyDefinition_StartStationOrChainage";

        /// <summary>
        /// translation key for the property definition name "StartStationChainage".
        /// </summary>
        public const string CreateNewRaodPropertyDefinitionStartStationOrChainage = "CreateNewRaodPropertyDefinition_StartStationOrChainage";

        /// <summary>
        /// translation key for the PropertyCategoryName "Modified (0)".
        /// </summary>
        public const string PropertyCategoryNameModified = "PropertyCategoryName_Modified_0";

        /// <summary>
        /// translation key for the property category name "Station Label".
        /// </summary>
        public const string PropertyCategoryNameStartStation = "PropertyCategoryName_StartStation";

        /// <summary>
        /// translation key for the property definition name "ChainageEquation".
        /// </summary>
        public const string PropertyDefinitionNameChainageEquation = "PropertyDefinitionName_ChainageEquation";

        /// <summary>
        /// translation key for the property definition name "StartChainage".
        /// </summary>
        public const string PropertyDefinitionNameStartChainage = "PropertyDefinitionName_StartChainage";

        /// <summary>
        /// translation key for the setting "Chainage tolerance".
        /// </summary>
        public const string StakeoutSettingsChainageTolerance = "Stakeout_Settings_ChainageTolerance";
    }
}
