/*
 * Adds the grid view models' texts to the shared Resources class, plus a nested DomainStrings
 * class for projection and transformation messages; all of them read through the same
 * ResourceManager and resourceCulture on every access.
 */
namespace Alrinor.Sprout.Windows.Components.Properties
{
    /// <summary>
    /// Texts that the grid view models read; each is looked up under its name.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// The key is a literal matched case-sensitively by default, so this CadSettingsViewModel
        /// entry is a different key from the CADSettingsViewModel ones read elsewhere in Resources.
        /// </summary>
        public static string CadSettingsViewModel_Load_DuplicatedLayerName => ResourceManager.GetString("CadSettingsViewModel_Load_DuplicatedLayerName", resourceCulture);

        public static string GridViewModelCreationErrorCaption => ResourceManager.GetString("GridViewModelCreationErrorCaption", resourceCulture);

        public static string Key_TypeArgumentException => ResourceManager.GetString("Key_TypeArgumentException", resourceCulture);

        public static string ProjectCoordinatesWindow_BusyMessage_DetermineQuickGroundBySelection => ResourceManager.GetString("ProjectCoordinatesWindow_BusyMessage_DetermineQuickGroundBySelection", resourceCulture);

        public static string RoadCrossSectionComponentMaterialDefault => ResourceManager.GetString("RoadCrossSectionComponentMaterialDefault", resourceCulture);

        public static string UnknownPersonName => ResourceManager.GetString("UnknownPersonName", resourceCulture);

        public static string UnsupportedTransformationGridViewModelMessage => ResourceManager.GetString("UnsupportedTransformationGridViewModelMessage", resourceCulture);

        public static string WrongProjectionType => ResourceManager.GetString("WrongProjectionType", resourceCulture);

        /// <summary>
        /// Messages of the projection and transformation rows.
        /// </summary>
        public static class DomainStrings
        {
            /// <summary>
            /// The nested static class reaches the outer class's ResourceManager and
            /// resourceCulture directly, so its texts follow the same culture and fallback as the
            /// outer properties; callers reach them through the Resources.DomainStrings prefix.
            /// </summary>
            public static string ViewModel_Projection_InvalidType => ResourceManager.GetString("ViewModel_Projection_InvalidType", resourceCulture);

            public static string ViewModel_Transformation_InvalidType => ResourceManager.GetString("ViewModel_Transformation_InvalidType", resourceCulture);
        }
    }
}
