namespace Alrinor.Sprout.Workspace.Project
{
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Workspace.Session;

    /// <summary>
    /// Provides extension methods for working with project references.
    /// </summary>
    public static class ProjectReferenceExtensions
    {
        /// <summary>
        /// Opens the project associated with the specified <paramref name="projectReference"/> within the active session.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        /// <returns>The opened <see cref="ProjectPerspective"/>.</returns>
        public static ProjectPerspective Open(this IProjectReference projectReference)
        {
            // Requires an active session to exist. The cast throws InvalidCastException if the
            // session returns a perspective of another type.
            return (ProjectPerspective)SessionManager.Instance.ActiveSession.OpenProject(projectReference);
        }

        /// <summary>
        /// Opens the project associated with the specified <paramref name="projectReference"/> within the active session
        /// and then activates it.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        /// <returns>The opened <see cref="ProjectPerspective"/>.</returns>
        public static ProjectPerspective OpenAndActivate(this IProjectReference projectReference)
        {
            // The session performs both the open and the activation in a single call, so nothing
            // can run between them. The result is cast the same way as in Open.
            return (ProjectPerspective)SessionManager.Instance.ActiveSession.OpenAndActivate(projectReference);
        }
    }
}
