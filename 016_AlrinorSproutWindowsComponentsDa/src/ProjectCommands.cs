namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Ids of the project commands this assembly registers; each value is its own name.
    /// </summary>
    internal static class ProjectCommands
    {
        public const string ImportFile = "ImportFile";

        public const string ExportProject = "ExportProject";

        public const string ExportProjectSelection = "ExportProjectSelection";
    }
}
