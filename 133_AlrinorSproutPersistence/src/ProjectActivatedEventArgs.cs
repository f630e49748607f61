using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Event that is sent when a project was activated.<see cref="WeakEvent"/><see cref="WeakEventAggregator"/>
    /// </summary>
    public sealed class ProjectActivatedEventArgs : ProjectPerspectiveEventArgs
    {
    }
}
