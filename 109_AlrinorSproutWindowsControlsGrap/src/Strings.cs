namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Fixed strings of the globe synchronisation.
    /// </summary>
    internal static class Strings
    {
        // The file extension of the globe file the camera exporter writes (mmm.kml).
        internal const string googleEarthFilter = ".kml";

        // Put on both ends of the file path on the viewer's command line, so a path with spaces stays one argument.
        internal const string fileUriPrefix = "\"";
    }
}
