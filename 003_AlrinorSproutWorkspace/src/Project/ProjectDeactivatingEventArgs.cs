namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for pre-event project state change notifications when a project is deactivated.
    /// </summary>
    public sealed class ProjectDeactivatingEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDeactivatingEventArgs"/> class.
        /// </summary>
        /// <param name="project">The project that will be deactivated.</param>
        internal ProjectDeactivatingEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
