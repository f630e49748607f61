using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Provides additional functionality for working with <see cref="IProjectReference"/>.
    /// </summary>
    public static class ProjectReferenceExtensions
    {
        #region Public Static Methods

        /// <summary>
        /// Opens a persisted project.
        /// </summary>
        /// <param name="projectReference">Reference to the project to open.</param>
        /// <returns>An instance of <see cref="ProjectPerspective"/>.</returns>
        public static ProjectPerspective Open(this IProjectReference projectReference)
        {
            return null;
        }

        /// <summary>
        /// Opens an persisted project.
        /// </summary>
        /// <param name="projectReference">Project reference to open.</param>
        /// <returns>An instance of <see cref="ProjectPerspective"/>.</returns>
        public static ProjectPerspective OpenAndActivate(this IProjectReference projectReference)
        {
            return null;
        }
        #endregion
    }
}
