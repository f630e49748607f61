/*
 * Sealed event-argument type with no members beyond ProjectPerspectiveEventArgs.
 */
namespace Alrinor.Sprout.Persistence
{
    public sealed class ProjectRefreshingEventArgs : ProjectPerspectiveEventArgs
    {
    }
}
