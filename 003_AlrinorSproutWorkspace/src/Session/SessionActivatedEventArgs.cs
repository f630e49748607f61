namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides data for the <see cref="SessionActivatedEventArgs"/> <c>event</c>.
  /// </summary>
  public sealed class SessionActivatedEventArgs : SessionEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionActivatedEventArgs"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    internal SessionActivatedEventArgs(Session session)
      : base(session)
    {
    }
  }
}
