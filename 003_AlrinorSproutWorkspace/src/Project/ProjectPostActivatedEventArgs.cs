namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Provides information to the <see cref="WorkspaceManager.ProjectPostActivated"/> event.
  /// </summary>
  public sealed class ProjectPostActivatedEventArgs : ProjectPerspectiveEventArgs
  {
    /// <summary>
    /// Internal, so only this assembly can raise the event; the base constructor rejects a null
    /// project.
    /// </summary>
    internal ProjectPostActivatedEventArgs(ProjectPerspective project) :
      base(project) { }
  }
}
