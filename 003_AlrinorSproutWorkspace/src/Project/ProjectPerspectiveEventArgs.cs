using System;

namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Extends the base event argument structure with a project.
  /// </summary>
  public class ProjectPerspectiveEventArgs : ProjectEventArgs
  {
    /// <summary>
    /// Readonly and set once in the constructor, so every handler of one raised event sees the same
    /// project.
    /// </summary>
    private readonly ProjectPerspective project;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectPerspectiveEventArgs"/> class.
    /// </summary>
    /// <param name="project">
    /// The project.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// The arguments <paramref name="project"/> must not be null.
    /// </exception>
    protected ProjectPerspectiveEventArgs(ProjectPerspective project)
    {
      // Rejecting null here means derived classes and handlers can read Project without a null
      // check.
      if (null == project)
        throw new ArgumentNullException("project");
      
      this.project = project;
    }

    /// <summary>
    /// Gets the project.
    /// </summary>
    public ProjectPerspective Project
    {
      get { return this.project; }
    }
  }
}
