using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Event that is sent when a project is deactivated.<see cref="WeakEvent"/><see cref="WeakEventAggregator"/>
    /// </summary>
    public class ProjectDeactivatedEventArgs : ProjectPerspectiveEventArgs
    {
    }
}
