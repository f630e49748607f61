/*
 * Sealed event-argument type adding no members to ProjectPerspectiveEventArgs.
 */
namespace Alrinor.Sprout.Persistence
{
    public sealed class ProjectPostActivatedEventArgs : ProjectPerspectiveEventArgs
    {
    }
}
