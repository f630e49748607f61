namespace Alrinor.Sprout.Workspace.Project
{
    using System;
    using System.Linq;
    
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Represents a catalog of project data stored in an embedded database.
    /// </summary>
    public sealed partial class ProjectCatalog : PersistenceCatalog, IProjectCatalog
    {
        private readonly IProjectReference projectReference;

        /// <summary>
        /// Gets the <see cref="IProjectReference"/> of the project.
        /// </summary>
        public IProjectReference ProjectReference
        {
            get
            {
                return this.projectReference;
            }
        }

        /// <summary>
        /// Creates a <see cref="ProjectCatalog"/>.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        /// <returns>The <see cref="IProjectCatalog"/>.</returns>
        public static IProjectCatalog Create(IProjectReference projectReference)
        {
            if (projectReference == null)
            {
                throw new ArgumentNullException("projectReference");
            }

            return new ProjectCatalog(projectReference);
        }

        /// <summary>
        /// Tries to get the project metadata and returns a value indicating if the project metadata was retrieved successfully.
        /// </summary>
        /// <param name="projectCatalog">The project catalog.</param>
        /// <param name="projectMetaData">The project metadata.</param>
        /// <returns>True when the project metadata is retrieved; false otherwise.</returns>
        public static bool TryGetProjectMetadata(IProjectCatalog projectCatalog, out IProjectMetadata projectMetaData)
        {
            // A null catalog and a catalog without a reference are handled the same way: both
            // return false with null metadata instead of throwing.
            var reference = projectCatalog?.ProjectReference;

            if (reference == null)
            {
                projectMetaData = null;
                return false;
            }

            projectMetaData = reference.ProjectMetadata;

            return true;
        }

        /// <summary>
        /// Deletes the content of the container.
        /// </summary>
        public void DeleteContent()
        {
            // Disposal is checked first so the entity manager factory is never used after the
            // catalog is disposed. Dropping the root namespace removes all of the project's stored
            // content.
            this.ThrowIfDisposed();
            ((IEntityManagerFactory)this.EntityManagerFactory).DropRootNamespace();
        }

        /// <summary>
        /// Persists the metadata to the database.
        /// </summary>
        public void PersistMetadata()
        {
            // Both the catalog and the read-write unit are disposed when the block ends. The Put
            // below depends on that disposal for whatever completion it performs.
            using (var inventoryCatalog = InventoryCatalog.Create(this.Storage))
            using (var operationUnit = inventoryCatalog.BeginReadWrite())
            {
                // Single throws unless the inventory storage holds exactly one ProjectReference,
                // so a missing or duplicated record fails here before anything is written.
                var reference = operationUnit.Get<ProjectReference>().Single();   
                // Copies the in-memory metadata onto the stored record, so the project's current
                // metadata replaces whatever was persisted earlier.
                reference.ProjectMetadata = this.ProjectReference.ProjectMetadata;

                operationUnit.Put(reference, true);
            }
        }
    }
}
