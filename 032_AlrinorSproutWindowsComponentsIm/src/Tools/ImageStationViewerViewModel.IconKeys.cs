namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel
    {
        /// <summary>
        /// Image key of the icon beside a panorama shown from its low-resolution mask.
        /// </summary>
        internal const string LowResMaskIconKey = "LowResolutionMask16";

        /// <summary>
        /// Image key of the icon beside a panorama shown at full resolution.
        /// </summary>
        internal const string HighResMaskIconKey = "HighResolutionMask16";
    }
}
