namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Unknown is zero and means not set. This enum is shared by SfM and orthophoto processing.
    /// Precise is 1 and Fast is 2 implicitly.
    /// </summary>
    public enum ProcessingMode
    {
        /// <summary>
        /// The unknown processing mode.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The precise processing mode, recommended in all cases.
        /// </summary>
        Precise,

        /// <summary>
        /// The fast processing mode, not recommended.
        /// </summary>
        /// <remarks>
        /// Fast processing mode should not be used! It was the first approach to accelerate processing.
        /// It throws away tie points that could be necessary for matching certain images.
        /// </remarks>
        Fast,

        /// <summary>
        /// The asynchronous SfM processing mode, in which the SfM device choice (GPU or CPU) applies.
        /// </summary>
        Asynchronous,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Standard,
        Final,
        Preview,
        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses: the orthophoto's processing source.
        Source,
        Orthophoto,
        // Names that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses.
        Terrestrial,
        Flight,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        ShalePipe,
        GravityCenterTowardsBestNadir,
        Default,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        None,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Basic
    }
}
