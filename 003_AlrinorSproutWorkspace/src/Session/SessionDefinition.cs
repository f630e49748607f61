using System;

namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Defines a <see cref="Session"/> by providing a <see cref="SessionDefinition.Profile"/> and a <see cref="SessionDefinition.UserName"/> used to instanciate a session.
  /// </summary>
  public sealed class SessionDefinition
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionDefinition"/> class.
    /// </summary>
    public SessionDefinition()
    {
      // When the environment reports an empty or null user name, the machine name is used, so a
      // new definition begins with a non-empty name whenever either value is available.
      UserName = string.IsNullOrEmpty(Environment.UserName) ? Environment.MachineName : Environment.UserName;
    }

    /// <summary>
    /// Gets or sets the profile (factory method) used to instantiate a session.
    /// </summary>
    /// <value>
    /// The profile (factory method).
    /// </value>
    public ProfileDefinition Profile
    {
      // Profile starts as null and nothing here checks it, so whatever creates the session
      // receives it as it was set.
      get
      {
        return profile;
      }

      set
      {
        profile = value;
      }
    }

    /// <summary>
    /// Gets or sets the user name of the session.
    /// </summary>
    /// <value>
    /// The user name.
    /// </value>
    public string UserName
    {
      get
      {
        return userName;
      }

      // Any value, null or empty included, replaces the default taken from the environment.
      set
      {
        userName = value;
      }
    }

    private ProfileDefinition profile;
    private string userName;
  }
}
