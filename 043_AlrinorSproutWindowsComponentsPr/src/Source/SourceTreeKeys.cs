namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Source
{
    /// <summary>
    /// Image keys of the data-source nodes that the source tree names; no image table holds them,
    /// so their art is missing (the view shows a blank placeholder).
    /// </summary>
    internal static class ImageKeyConstants
    {
        public const string XmlImageKeyMedium = "XmlImageKeyMedium";
        public const string M11Key = "M11Key";
        public const string Bim360ImageKeyMedium = "Bim360ImageKeyMedium";
    }

    /// <summary>
    /// Keys of the group nodes the source tree adds under a data source.
    /// </summary>
    internal static class RootDescriptors
    {
        public const string MvsAerialTrajectoryCameraPosesGroupPostfix = "MvsAerialTrajectoryCameraPoses";
    }
}
