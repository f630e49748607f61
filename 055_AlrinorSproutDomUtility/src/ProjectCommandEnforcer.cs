using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Dom.Utility
{
  /// <summary>
  /// Refreshes registered commands whenever the active project changes.
  /// </summary>
  public sealed class ProjectCommandEnforcer : IWeakEventListener<ProjectPostActivatedEventArgs>,
                                               IWeakEventListener<ProjectDeactivatedEventArgs>,
                                               IWeakEventListener<SessionActivatedEventArgs>
  {
    /// <summary>
    /// The single instance is created on first use, so its event listeners are registered only once
    /// something calls IsProjectReady or RefreshOnProjectChange.
    /// </summary>
    private static readonly Lazy<ProjectCommandEnforcer> instance;
    private static readonly object syncRoot;

    /// <summary>
    /// A set, so registering the same command twice still refreshes it only once per project
    /// change.
    /// </summary>
    private readonly ISet<DelegateCommand> electedCommands;

    private ProjectPerspective activePerspective;
    private Session activeSession;

    static ProjectCommandEnforcer()
    {
      instance = new Lazy<ProjectCommandEnforcer>(() => new ProjectCommandEnforcer());
      syncRoot = new object();
    }

    private ProjectCommandEnforcer()
    {
      this.electedCommands = new HashSet<DelegateCommand>();

      // Listeners are attached through the weak event manager, so the subscription alone does not
      // keep this instance alive.
      WeakEventManager.AddListener<ProjectPostActivatedEventArgs>(Session.ProjectPostActivatedEvent, this);
      WeakEventManager.AddListener<ProjectDeactivatedEventArgs>(Session.ProjectDeactivatedEvent, this);
      WeakEventManager.AddListener<SessionActivatedEventArgs>(Session.SessionActivatedEvent, this);
    }

    /// <summary>
    /// Gets a value indicating whether a project perspective is active.
    /// </summary>
    private bool IsProjectActive
    {
      get
      {
        return this.activePerspective != null;
      }
    }

    #region Methods

    /// <summary>
    /// Defines whether or not the UPD project is ready.
    /// </summary>
    /// <param name="parameters">Optional params array, if not needed just pass null.</param>
    /// <returns><c>True</c> if UPD has loaded a project; otherwise <c>False.</c></returns>
    public static bool IsProjectReady(object parameters = null)
    {
      // The parameters argument is ignored; it lets this method serve directly as a command's
      // can-execute check.
      return ProjectCommandEnforcer.instance.Value.IsProjectActive;
    }

    /// <summary>
    /// Registers a command to be refreshed when project changes.
    /// </summary>
    /// <param name="command">The command that will be refreshed when project changes.</param>
    public static void RefreshOnProjectChange(DelegateCommand command)
    {
      // Registration is locked, but the event handlers read the set without this lock, so
      // registering while a refresh is running is not guarded.
      lock (syncRoot)
      {
        ProjectCommandEnforcer.instance.Value.electedCommands.Add(command);
      }
    }

    #endregion

    #region Implements IWeakEventListener<ProjectPostActivatedEventArgs>

    void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
    {
      // The perspective must be stored before commands are refreshed, because their can-execute
      // checks read it through IsProjectActive.
      this.activePerspective = message.Perspective;

      this.NotifyElectedCommands();
    }

    #endregion

    #region Implements IWeakEventListener<ProjectDeactivatedEventArgs>

    void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
    {
      // Cleared before the refresh so that commands see no project and report that they cannot
      // run.
      this.activePerspective = null;

      this.NotifyElectedCommands();
    }
    #endregion

    private void RefreshCommand(DelegateCommand command)
    {
      command.RaiseCanExecuteChanged();
    }

    private void NotifyElectedCommands()
    {
      // Every registered command is raised on each activation and deactivation; commands are never
      // removed from the set.
      this.electedCommands.ForEach(this.RefreshCommand);
    }

    public void Listen(object sender, SessionActivatedEventArgs message)
    {
      this.activeSession = message.Session;
    }
  }
}
