namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// Kind of contour smoothing that is to be applied when using a surface.
    /// </summary>
    public enum ContourSmoothingKind {

        /// <summary>
        /// No contour smoothing is to be applied.
        /// </summary>
        None = 0,

        /// <summary>
        /// Each contour line is smoothed individually using the point influencing filter technique.
        /// </summary>
        FirstOrder = 1,

        /// <summary>
        /// For each point the result is part from a number of points influencing filter technique.
        /// </summary>
        SecondOrder = 2,

        /// <summary>
        /// Sorts all contour points along corresponding contour line and then interpolates the location of the points.
        /// </summary>
        BSpline = 3
    }
}
