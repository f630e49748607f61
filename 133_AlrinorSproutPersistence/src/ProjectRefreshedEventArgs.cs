/*
 * Sealed event-argument type that inherits everything from ProjectPerspectiveEventArgs.
 */
namespace Alrinor.Sprout.Persistence
{
    public sealed class ProjectRefreshedEventArgs : ProjectPerspectiveEventArgs
    {
    }
}
