namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>Image keys that the GNSS presenters name; each value is its own name.</summary>
    internal static class ImageKeys
    {
        /// <summary>Moniker image keys (processing message severity).</summary>
        internal static class Monikers
        {
            public const string Cancel = "Cancel";
            public const string Warning = "Warning";
        }
    }

    /// <summary>Image key of a category flyout that has no coordinate-system image.</summary>
    internal static class CoordinateSystemImageKeyConverter
    {
        public const string MissingCoordinateSystemsImageKey = "MissingCoordinateSystems";
    }
}
