/*
 * Gives this component short aliases for the dock pane keys of its six tool windows. Each is a
 * const copied from DockPaneKeys at compile time, so a changed key needs this assembly rebuilt.
 */
namespace Alrinor.Sprout.Windows.Components.Tools
{
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// Pane keys of the tool windows this part shows.
    /// </summary>
    internal static class Pm
    {
        public const string AuditLog = DockPaneKeys.AuditLogPaneKey;

        public const string BimManager = DockPaneKeys.BimManagerPaneKey;

        public const string LayerManager = DockPaneKeys.LayerManagerPaneKey;

        public const string TaskManager = DockPaneKeys.TaskManagerMainViewPaneKey;

        public const string Telematics = DockPaneKeys.TelematicsMainViewPaneKey;

        public const string WalkthroughCreator = DockPaneKeys.WalkthroughCreatorPaneKey;
    }
}
