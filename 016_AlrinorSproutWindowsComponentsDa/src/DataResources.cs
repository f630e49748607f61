namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Automation id prefixes of the export dialog's entries.
    /// </summary>
    internal static class DataResources
    {
        public const string Automation_ExporterSelection_ = "_ExporterSelection_";
    }
}
