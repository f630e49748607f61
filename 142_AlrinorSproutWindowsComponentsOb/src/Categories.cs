namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Data template keys of the surface tab's nodes (SurfacesTreeBuilder): the surface and its point, line, feature, contour and
    /// boundary categories.
    /// </summary>
    internal static class Categories
    {
        public const string Contour = "Contour";
        public const string CustomBoundary = "CustomBoundary";
        public const string Feature = "Feature";
        public const string Line = "Line";
        public const string Point = "Point";
        public const string Surface = "Surface";
    }
}
