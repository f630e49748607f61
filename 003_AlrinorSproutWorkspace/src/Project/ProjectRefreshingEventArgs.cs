namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Provides information to the <see cref="WorkspaceManager.ProjectRefreshing"/> event.
  /// </summary>
  public sealed class ProjectRefreshingEventArgs : ProjectPerspectiveEventArgs
  {
    /// <summary>
    /// Internal, so only this assembly can raise the event; the base constructor rejects a null
    /// project.
    /// </summary>
    internal ProjectRefreshingEventArgs(ProjectPerspective project) :
      base(project) { }
  }
}
