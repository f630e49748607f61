namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.Misc
{
    /// <summary>
    /// Images filter mode.
    /// </summary>
    public enum ImagesFilterMode
    {
        /// <summary>
        /// Display all images.
        /// </summary>
        DisplayAll = 0,

        /// <summary>
        /// Display no images.
        /// </summary>
        DisplayNone = 1,

        /// <summary>
        /// Display reprojected images.
        /// </summary>
        DisplayReprojected = 2
    }
}
