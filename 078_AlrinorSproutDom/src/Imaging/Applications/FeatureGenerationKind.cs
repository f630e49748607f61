namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Undefined is zero and the default for an unset parameter. SIFT, BRISK and AKAZE are
    /// implicitly 1 to 3, and the summaries rank them by speed against keypoint density.
    /// </summary>
    public enum FeatureGenerationKind
    {
        /// <summary>
        /// The undefined feature generation kind.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Scale-invariant feature transform (SIFT). Fast, but has the largest and most dense keypoints.\n Recommended for small-scale projects.
        /// </summary>
        SIFT,

        /// <summary>
        /// Binary Robust Invariant Scalable Keypoints (BRISK). Median general purpose feature generator, lowest speed-to-dencity ratio.\n Preferred by authors over AKAZE.
        /// </summary>
        BRISK,

        /// <summary>
        /// Accelerated KAZE (A-KAZE). Extremely slow, but the most dense keypoints.\n Recommended for large-scale projects.
        /// </summary>
        AKAZE,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        ColorSIFT,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Standard,
        // Names that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses.
        SIFTGPU,
        PatchMatching
    }
}
