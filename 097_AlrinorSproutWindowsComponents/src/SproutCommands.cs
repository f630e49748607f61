namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Image-key overlay names that NotificationCenter adds to and strips from tree image keys; each value is its own name.
    /// </summary>
    internal static class SproutCommands
    {
        /// <summary>Separates an image key from its overlays, as AddOverlay joins them.</summary>
        public const string OverlayDelimeter = "|";

        public const string ValidationOverlayImageKey = "ValidationOverlayImageKey";

        public const string ConflictsOverlayImageKey = "ConflictsOverlayImageKey";
    }
}
