namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Provides information to the <see cref="WorkspaceManager.ProjectUnregistered"/> event.
  /// </summary>
  public sealed class ProjectUnregisteredEventArgs : ProjectReferenceEventArgs
  {
    /// <summary>
    /// Internal, so only this assembly can raise the event; the base constructor rejects a null
    /// reference.
    /// </summary>
    internal ProjectUnregisteredEventArgs(IProjectReference projectReference) :
      base(projectReference) { }
  }
}
