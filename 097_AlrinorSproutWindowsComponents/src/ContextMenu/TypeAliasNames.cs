namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>Headings of the infrastructure menus, named after the kinds they group; each value is its own name.</summary>
    internal static class TypeAliasNames
    {
        public const string RoadCollection = nameof(RoadCollection);
        public const string RoadElementAndSurface = nameof(RoadElementAndSurface);
    }
}
