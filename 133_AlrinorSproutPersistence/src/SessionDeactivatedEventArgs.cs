/*
 * Memberless, unsealed subclass of SessionEventArgs; its type alone marks the event.
 */
namespace Alrinor.Sprout.Persistence
{
    public class SessionDeactivatedEventArgs : SessionEventArgs
    {
    }
}
