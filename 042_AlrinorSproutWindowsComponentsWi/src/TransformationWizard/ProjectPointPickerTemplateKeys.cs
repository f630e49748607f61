namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    /// <summary>
    /// ProjectPointPicker data templates.
    /// </summary>
    internal static class ProjectPointPickerTemplateKeys
    {
        /// <summary>
        /// Project Point Picker local grid data template key.
        /// </summary>
        public const string PointPickerLocalGridDataTemplate = "PointPickerLocalGridDataTemplate";

        /// <summary>
        /// Project Point Picker local cartesian data template key.
        /// </summary>
        public const string PointPickerLocalCartesianDataTemplate = "PointPickerLocalCartesianDataTemplate";

        /// <summary>
        /// Project Point Picker WGS84 cartesian data template key.
        /// </summary>
        public const string PointPickerWGS84CartesianDataTemplate = "PointPickerWGS84CartesianDataTemplate";

        /// <summary>
        /// Project Point Picker WGS84 ellipsoidal data template key.
        /// </summary>
        public const string PointPickerWGS84EllipsoidalDataTemplate = "PointPickerWGS84EllipsoidalDataTemplate";
    }
}
