namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for project state change events that occur after a project is closed.
    /// </summary>
    public sealed class ProjectClosedEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectClosedEventArgs"/> class.
        /// </summary>
        /// <param name="project">The project that was closed.</param>
        internal ProjectClosedEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
