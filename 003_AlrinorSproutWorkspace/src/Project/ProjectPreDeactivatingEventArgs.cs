namespace Alrinor.Sprout.Workspace.Project
{
    using Alrinor.Sprout.Persistence;

    /// <summary>
    /// Event arguments for <see cref="ProjectPerspective.PreDeactivating"/>.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Workspace.Project.ProjectPerspectiveEventArgs" />
    public sealed class ProjectPreDeactivatingEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPreDeactivatingEventArgs"/> class.
        /// </summary>
        /// <param name="project">Project belonging to current perspective.</param>
        internal ProjectPreDeactivatingEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
