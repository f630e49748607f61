using System;

namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Extends the base event argument structure with a project reference.
  /// </summary>
  public class ProjectReferenceEventArgs : ProjectEventArgs
  {
    /// <summary>
    /// Readonly and set once in the constructor, so every handler of one raised event sees the same
    /// reference.
    /// </summary>
    private readonly IProjectReference projectReference;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectReferenceEventArgs"/> class.
    /// </summary>
    /// <param name="projectReference">
    /// The project reference.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// The arguments <paramref name="projectReference"/> must not be null.
    /// </exception>
    protected ProjectReferenceEventArgs(IProjectReference projectReference)
    {
      // Rejecting null here means derived classes and handlers can read ProjectReference without a
      // null check.
      if (null == projectReference)
        throw new ArgumentNullException("projectReference");

      // Assigned only after the check, so a constructed instance never holds null.
      this.projectReference = projectReference;
    }

    /// <summary>
    /// Gets the project reference.
    /// </summary>
    public IProjectReference ProjectReference
    {
      get { return this.projectReference; }
    }
  }
}
