namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Unknown is zero and means no size was chosen. Small, Medium and Large are implicitly 1 to 3
    /// in ascending order.
    /// </summary>
    public enum DSMTriangleSize
    {
        /// <summary>
        /// Unknown TriangleSize.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Small size of triangles. 
        /// </summary>
        Small,

        /// <summary>
        /// Medium size of triangles.
        /// </summary>
        Medium,

        /// <summary>
        /// Large size of the triangles.
        /// </summary>
        Large
    }
}
