namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides data for the SessionDeactivatingEvent.
  /// </summary>
  public sealed class SessionDeactivatingEventArgs : SessionEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionDeactivatingEventArgs"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    internal SessionDeactivatingEventArgs(Session session)
      : base(session)
    {
    }
  }
}
