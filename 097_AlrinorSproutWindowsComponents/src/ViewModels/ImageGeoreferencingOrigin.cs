namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Enum containing the georeferencing origin of an image
    /// </summary>
    public enum ImageGeoreferencingOrigin
    {
        /// <summary>
        /// Georeferencing is imported from the referencing image (read by the corresponding reader)
        /// </summary>
        Imported,

        /// <summary>
        /// The image is georeferenced by the user (e.g. user starts georeferencing or georeferencing comes from DC)
        /// </summary>
        UserReferenced,

        /// <summary>
        /// The image is georeferenced by tile group flying
        /// </summary>
        TileGroup,

        /// <summary>
        /// The image is not georeferenced
        /// </summary>
        None,

        /// <summary>
        /// The image is georeferenced from markup, without control point pairs
        /// </summary>
        Marked,
    }
}
