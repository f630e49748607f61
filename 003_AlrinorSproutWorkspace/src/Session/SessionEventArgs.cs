using System;

namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides data for the <see cref="SessionEventArgs"/> class.
  /// </summary>
  public class SessionEventArgs : EventArgs
  {
    private readonly Session session;

    /// <summary>
    /// Initializes a new instance of the <see cref="SessionEventArgs"/> class.
    /// </summary>
    /// <param name="session">The session.</param>
    /// <exception cref="ArgumentNullException">session</exception>
    protected SessionEventArgs(Session session) 
    {
      // Every derived event argument passes through here, so a session event can never carry a
      // null session; the check runs before the field is assigned.
      if (session == null)
      {
        throw new ArgumentNullException("session");
      }

      this.session = session;
    }

    /// <summary>
    /// Gets the session.
    /// </summary>
    /// <value>
    /// The session.
    /// </value>
    public Session Session
    {
      get
      {
        return session;
      }
    }
  }
}
