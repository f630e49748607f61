/*
 * Defines a sealed event-argument type that adds no members, so only its type sets it apart from
 * ProjectPerspectiveEventArgs.
 */
namespace Alrinor.Sprout.Persistence
{
    using System.Diagnostics.CodeAnalysis;

    public sealed class ProjectDeactivatingEventArgs : ProjectPerspectiveEventArgs
    {
    }
}
