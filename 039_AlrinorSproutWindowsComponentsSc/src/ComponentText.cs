using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Names of the point-cloud commands the scanning component registers, and its messages.
    /// </summary>
    internal static class ComponentText
    {
        /// <summary>The name the view group's filter executes (RibbonTabScanningGroupViewViewModel.FilterPointCloud).</summary>
        public const string FilterCloudsCommandLabel = "PointCloudReduce";
        public const string SetColorModeCommandLabel = ApplicationCommandKeys.SetColorMode;
        public const string CleanPointCloudsCommandLabel = ApplicationCommandKeys.CleanPoints;
        public const string RemovePointsCommandLabel = ApplicationCommandKeys.RemovePoints;
        /// <summary>The name of the command parameter that was not of the expected type.</summary>
        public const string CommandParameterTypeMismatchError = "obj";
    }
}
