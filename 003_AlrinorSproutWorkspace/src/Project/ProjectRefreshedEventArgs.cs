namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Provides information to the <see cref="WorkspaceManager.ProjectRefreshed"/> event.
  /// </summary>
  public sealed class ProjectRefreshedEventArgs : ProjectPerspectiveEventArgs
  {
    /// <summary>
    /// Internal, so only this assembly can raise the event; the base constructor rejects a null
    /// project.
    /// </summary>
    internal ProjectRefreshedEventArgs(ProjectPerspective project) :
      base(project) { }
  }
}
