namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    /// <summary>
    /// Fixed texts of the image viewers that are not shown to the user (automation ids).
    /// </summary>
    internal static class MagicStrings
    {
        /// <summary>
        /// Prefix of an image view's automation id; the view model appends its own suffix.
        /// </summary>
        public const string ImageStationViewerImageViewPrefix = "ImageStationViewerImageView";
    }
}
