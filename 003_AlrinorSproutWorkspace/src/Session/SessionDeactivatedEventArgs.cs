namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides data for the SessionDeactivatedEvent.
  /// </summary>
  public class SessionDeactivatedEventArgs : SessionEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionDeactivatedEventArgs"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    internal SessionDeactivatedEventArgs(Session session)
      : base(session)
    {
    }
  }
}
