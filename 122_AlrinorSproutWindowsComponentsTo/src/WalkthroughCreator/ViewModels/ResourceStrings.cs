namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    using Alrinor.Sprout.Windows.Components.Tools.Properties;

    /// <summary>
    /// The texts the walkthrough creator's views bind statically.
    /// </summary>
    public static class ResourceStrings
    {
        public static string FlyAlongSelectionTabItemTrajectory => Resources.FlyAlongSelectionTabItemTrajectory;

        public static string FlyAlongSelectionTabItemTargetOffset => Resources.FlyAlongSelectionTabItemTargetOffset;
    }
}
