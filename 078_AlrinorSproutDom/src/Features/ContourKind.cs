namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// Kind of a single contour
    /// </summary>
    public enum ContourKind {

        /// <summary>
        /// Default contour without any special type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Marker for major countours which separates 'large' areas (compares to contour lines on topographical maps)
        /// </summary>
        MajorContour = 1,

        /// <summary>
        /// Marker for minor countours which separates 'small' areas
        /// </summary>
        MinorContour = 2,

        /// <summary>
        /// Kind of contour which compares to cut areas (comparison map) or cuts from the design surface to reference (cut/fill map),
        /// positive double value is used to identify and interprete the according cut area, negative values are used as filling values for solver etc
        /// </summary>
        CutContour = 3,

        /// <summary>
        /// see <see cref="CutContour"/>
        /// </summary>
        FillContour = 4
    }
}
