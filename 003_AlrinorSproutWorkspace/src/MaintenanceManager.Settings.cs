namespace Alrinor.Sprout.Workspace
{
    public sealed partial class MaintenanceManager
    {
        /// <summary>The key of the generic settings record that holds the maintenance values.</summary>
        private const string SettingsName = "MaintenanceSettings";
    }
}
