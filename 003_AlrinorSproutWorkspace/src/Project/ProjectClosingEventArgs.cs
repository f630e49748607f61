namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for pre-event project state change notifications when a project is closed.
    /// </summary>
    public sealed class ProjectClosingEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectClosingEventArgs"/> class.
        /// </summary>
        /// <param name="project">The project that will be closed.</param>
        internal ProjectClosingEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
