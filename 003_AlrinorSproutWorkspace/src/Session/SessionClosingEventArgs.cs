namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides data for the SessionClosingEvent.
  /// </summary>
  public sealed class SessionClosingEventArgs : SessionEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionClosingEventArgs"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    internal SessionClosingEventArgs(Session session)
      : base(session)
    {
    }
  }
}
