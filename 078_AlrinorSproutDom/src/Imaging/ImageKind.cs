namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Undefined is zero and the default for an unset kind. The members after it are implicitly
    /// numbered in order, so inserting before KeyFrame changes the stored value of every member
    /// that follows.
    /// </summary>
    public enum ImageKind
    {
        /// <summary>
        /// An undefined image
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Photo.
        /// </summary>
        /// <remarks>
        /// The blob contains a decodable image encoded like, for example, a JPEG image. The projection model is related to the camera and frame sensor.
        /// </remarks>
        Photo,

        /// <summary>
        /// Screenshot.
        /// </summary>
        Screenshot,

        /// <summary>
        /// Video.
        /// </summary>
        Video,

        /// <summary>
        /// Fieldsketch.
        /// </summary>
        Fieldsketch,

        /// <summary>
        /// Panorama.
        /// </summary>
        Panorama,

        /// <summary>
        /// Key Frame.
        /// </summary>
        KeyFrame,

        /// <summary>
        /// Thumbnails of the given width in pixels.
        /// </summary>
        ThumbWidth64,

        ThumbWidth128,

        ThumbWidth256,

        ThumbWidth640,

        // Names that 088 (Alrinor.Sprout.Geomatics.Imaging) uses.
        GrayScale,

        Mask,

        ColoredPoints,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        PanoramaTile,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Metric,
        // Name that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses: a panorama's low-resolution mask image.
        LowResolutionMask,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Flat,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Computed,
        Panorama360 = 1,
        CameraPanoramaOriginal = 2,
        Original = 3
    }
}
