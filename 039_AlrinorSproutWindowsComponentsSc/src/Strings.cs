namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Exception messages of the scanning component.
    /// </summary>
    internal static class Strings
    {
        internal const string ArgumentNull = "The clip plane axis is not one of Easting, Northing or Height.";
        internal const string CaptionArgumentNull = "axis";
    }
}
