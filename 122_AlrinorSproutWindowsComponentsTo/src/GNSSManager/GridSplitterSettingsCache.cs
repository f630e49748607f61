namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using Alrinor.Sprout.Windows.Components;

    /// <summary>
    /// The one view setting of the GNSS manager's split grids: whether the detail pane is shown.
    /// </summary>
    internal sealed class GridSplitterSettingsCache : ViewSettingsCache
    {
        private GridSplitterSettingsCache()
            : base("GNSSManagerGridSplitter", false)
        {
        }

        public static GridSplitterSettingsCache Instance { get; } = new GridSplitterSettingsCache();
    }
}
