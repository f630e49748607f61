namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Provides information to the <see cref="WorkspaceManager.ProjectDeleting"/> event.
  /// </summary>
  public sealed class ProjectDeletingEventArgs : ProjectReferenceEventArgs
  {
    /// <summary>
    /// Internal, so only this assembly can raise the event; the base constructor rejects a null
    /// reference.
    /// </summary>
    internal ProjectDeletingEventArgs(IProjectReference projectReference) :
      base(projectReference) { }
  }
}
