namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Keys of the project commands this assembly registers: 031's ApplicationCommandKeys entries, which the ribbons'
    /// export menus invoke.
    /// </summary>
    internal static class ProjectCommands
    {
        public const string ImportFile = Contracts.ApplicationCommandKeys.Import;

        public const string ExportProject = Contracts.ApplicationCommandKeys.Export;

        public const string ExportProjectSelection = Contracts.ApplicationCommandKeys.ExportSelection;
    }
}
