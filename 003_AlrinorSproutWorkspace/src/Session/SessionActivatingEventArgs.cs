namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides data for the <see cref="SessionActivatingEventArgs"/> <c>event</c>.
  /// </summary>
  public sealed class SessionActivatingEventArgs : SessionEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionActivatingEventArgs"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    internal SessionActivatingEventArgs(Session session)
      : base(session)
    {
    }
  }
}
