namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for project state change events that occur after a project is deactivated.
    /// </summary>
    public class ProjectDeactivatedEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDeactivatedEventArgs"/> class.
        /// </summary>
        /// <param name="project">The project that was deactivated.</param>
        internal ProjectDeactivatedEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
