namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// Folders where the coordinate-system data (elevation models, geoid models) is found; the shell sets them at start.
    /// </summary>
    public static class CoordinateSystemsConfiguration
    {
        public static string SharedDataPath { get; set; }

        public static string DigitalElevationModelDirectory { get; set; }

        public static string GeoidModelDirectory { get; set; }
    }
}
