namespace Alrinor.Sprout.Windows.Localization
{
    /// <summary>
    /// Names of the embedded images the Procore asset list shows; each key is the image's name, which the shell's image provider
    /// resolves.
    /// </summary>
    internal static class EmbeddedResourceDisplayNames
    {
        public const string IceCreamCone = "IceCreamCone";

        public const string DrawingFormatArchGeospatial = "DrawingFormatArchGeospatial";

        public const string FileLarge = "FileLarge";

        public const string ComponentDesigner = "ComponentDesigner";
    }
}
