namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for pre-event project state change notifications when a project is activated.
    /// </summary>
    public sealed class ProjectActivatingEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectActivatingEventArgs"/> class.
        /// </summary>
        /// <param name="project">The project that will be activated.</param>
        internal ProjectActivatingEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
