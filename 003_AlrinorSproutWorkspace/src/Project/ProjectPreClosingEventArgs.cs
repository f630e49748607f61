namespace Alrinor.Sprout.Workspace.Project
{
    using Alrinor.Sprout.Persistence;

    /// <summary>
    /// This class provides event arguments for PreClosing of a project.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Workspace.Project.ProjectPerspectiveEventArgs" />
    public sealed class ProjectPreClosingEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPreClosingEventArgs"/> class.
        /// </summary>
        /// <param name="project">Project belonging to current perspective.</param>
        internal ProjectPreClosingEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
