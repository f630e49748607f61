namespace Alrinor.Sprout.Dom.Features {

    /// <summary>
    /// Kind of intensity that is to be applied when using contour smoothing.
    /// Values represent half of the kernel size used for contour line smoothing of a contour surface. 
    /// Influence area is kind of larger because of point by point shifting.
    /// </summary>
    public enum ContourSmoothingIntensityKind {

        /// <summary>
        /// No contour smoothing is to be applied.
        /// </summary>
        None = 0,

        /// <summary>
        /// The intensity is low.
        /// </summary>
        Low = 5,

        /// <summary>
        /// The intensity is medium (default).
        /// </summary>
        Medium = 10,

        /// <summary>
        /// The intensity is high.
        /// </summary>
        High = 15,

        /// <summary>
        /// Highest value.
        /// </summary>
        Max = 20,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Custom = 21
    }
}
