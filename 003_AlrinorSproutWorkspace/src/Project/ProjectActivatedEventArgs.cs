namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for project state change events that occur after a project is activated.
    /// </summary>
    public sealed class ProjectActivatedEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectActivatedEventArgs"/> class.
        /// </summary>
        /// <param name="project">The project that was activated.</param>
        internal ProjectActivatedEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
