using Alrinor.Sprout.Dom.Project;
using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Project reference extensions
    /// </summary>
    public static class ProjectReferenceExtensions
    {
        /// <summary>
        /// Returns true if ProjectReference instance is locally stored, false otherwise
        /// </summary>
        /// <param name="projectReference">projectReference</param>
        /// <returns>True if locally stored</returns>
        /// <exception cref="ArgumentNullException">projectReference is null</exception>
        public static bool IsLocal(this IProjectReference projectReference)
        {
            // Throws for a null reference rather than returning false, matching the inventory
            // definition helpers.
            if (projectReference == null)
            {
                throw new ArgumentNullException("projectReference");
            }
            // Storage is not null-checked here; a reference without storage fails in this call.
            return projectReference.Storage.IsLocal();
        }

        /// <summary>
        /// Returns path of local database of given ProjectReference instance
        /// </summary>
        /// <param name="projectReference">projectReference</param>
        /// <returns>Path of local database as string</returns>
        /// <exception cref="ArgumentNullException">projectReference is null</exception>
        public static string LocalDatabasePath(this IProjectReference projectReference)
        {
            if (projectReference == null)
            {
                throw new ArgumentNullException("projectReference");
            }
            // Delegates to the storage, so project and inventory paths are resolved the same way.
            return projectReference.Storage.LocalDatabasePath();
        }

        /// <summary>
        /// Updates the ephemeral leap seconds of the project metadata
        /// </summary>
        /// <param name="projectReference">projectReference</param>
        /// <returns>True if changes were applied, false if there is no metadata or nothing was changed</returns>
        /// <exception cref="ArgumentNullException">projectReference is null</exception>
        public static bool UpdateEphemeralLeapSeconds(this IProjectReference projectReference)
        {
            // The reference must not be null, but missing metadata is allowed and simply reports
            // no change.
            if (projectReference == null)
            {
                throw new ArgumentNullException("projectReference");
            }
            var projectMetadata = projectReference.ProjectMetadata;
            // Short-circuits so a null metadata returns false without calling the update; true
            // only when the metadata reports it applied changes.
            return projectMetadata != null && projectMetadata.UpdateEphemeralLeapSeconds();
        }
    }
}
