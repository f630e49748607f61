namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// The application images that the context menus name by kind.
    /// </summary>
    public enum ApplicationResourceType
    {
        AddPoint,
        AlignmentPointAddLeft,
        AlignmentPointAddRight,
        CompositeLayer,
        LinkPoints,
        UnlinkPoints
    }

    /// <summary>
    /// The entity kinds whose images the context menus show.
    /// </summary>
    public enum EntityType
    {
        Contour,
        CrossSectionPoint,
        MaterialLayer
    }

    /// <summary>
    /// Builds the pack URIs of this assembly's images.
    /// </summary>
    public static class ImageResourceFunctions
    {
        /// <summary>
        /// The pack URI root of this assembly's resources.
        /// </summary>
        public const string PackUriComponents = "pack://application:,,,/Alrinor.Sprout.Windows.Components;component";

        public static string GetUriToApplicationResourcePath(ApplicationResourceType resourceType)
        {
            return PackUriComponents + "/Resources/Images/Application/" + resourceType + ".png";
        }

        public static string GetUriToEntityResourcePath(EntityType entityType)
        {
            return PackUriComponents + "/Resources/Images/Entities/" + entityType + ".png";
        }
    }
}
