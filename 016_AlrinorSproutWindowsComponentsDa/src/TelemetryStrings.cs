namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Names of the telemetry features this assembly tracks; each value is its own name.
    /// </summary>
    internal static class TelemetryStrings
    {
        internal static class Category
        {
            public const string Export = "Export";
        }

        internal static class Action
        {
            public const string ExportNoData = "ExportNoData";
        }

        internal static class ParameterKey
        {
            public const string Format = "Format";
        }
    }
}
