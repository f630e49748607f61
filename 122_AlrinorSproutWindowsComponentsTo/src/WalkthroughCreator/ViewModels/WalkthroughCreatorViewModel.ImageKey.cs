namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// The dockable's image key (IHaveImageKey), which this view model keeps as its screen's DisplayImageKey.
    /// </summary>
    public sealed partial class WalkthroughCreatorViewModel
    {
        public string ImageKey => this.DisplayImageKey;
    }
}
