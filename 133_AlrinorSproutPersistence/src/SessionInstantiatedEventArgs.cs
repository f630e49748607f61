/*
 * Memberless sealed subclass of SessionEventArgs; its type alone marks the event.
 */
namespace Alrinor.Sprout.Persistence
{
    public sealed class SessionInstantiatedEventArgs : SessionEventArgs
    {
    }
}
