using System;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// The catalog for accessing persisted project data.
    /// </summary>
    public sealed partial class ProjectCatalog : PersistenceCatalog, IProjectCatalog
    {
        private readonly IPersistenceProvider provider;
        private IProjectReference projectReference;
        #region Public Properties
        /// <summary>
        /// Gets <see cref="IProjectReference"/>.
        /// </summary>
        public IProjectReference ProjectReference
        {
            get
            {
                return this.projectReference;
            }

            private set
            {
                this.projectReference = value;
            }
        }
        /// <summary>
        /// Creates a new instance of <see cref="ProjectCatalog"/>.
        /// </summary>
        /// <param name="projectReference">A project definition providing basic information about the project.</param>
        /// <returns>A new instance of <see cref="ProjectCatalog"/>.</returns>
        public static IProjectCatalog Create(IProjectReference projectReference)
        {
            return new ProjectCatalog(projectReference, PersistenceProviderFactory.Create(projectReference));
        }


        /// <summary>
        /// Tries to get the metadata of a project.
        /// </summary>
        /// <param name="projectCatalog">The project Catalog.</param>
        /// <param name="projectMetaData">Project metadata.</param>
        /// <returns>true if metadata was retrieved; false otherwise.</returns>
        public static bool TryGetProjectMetadata(IProjectCatalog projectCatalog,  out IProjectMetadata projectMetaData)
        {
            bool isValid = false;
            projectMetaData = null;
            ProjectCatalog prjCatalog = projectCatalog as ProjectCatalog;
            try
            {
                // The query runs inside an adapter transaction, and the finally block always pairs
                // it with EndTransaction.
                prjCatalog.provider.Connection.DbAdapter.BeginTransaction();

                using (var op = prjCatalog.provider.Connection.PrepareSql(SqlProject.Oper_GetProjMetaData))
                {
                    // The query result is an untyped row object mapped to ProjectMetaData. Its
                    // Xid, Name and Type are then overwritten below.
                    projectMetaData = op.Query<ProjectMetaData>();
                }

                // Identity fields come from the catalog's project reference, not from the database
                // row, so the returned metadata always matches the reference used to open the
                // catalog.
                projectMetaData.Xid = projectCatalog.ProjectReference.Xid;
                projectMetaData.Name = projectCatalog.ProjectReference.Name;
                projectMetaData.Type = projectCatalog.ProjectReference.Type;
                isValid = true;
            }
            finally
            {
                // The transaction is ended even when the query throws. The exception still
                // propagates, so a false result is never returned on failure.
                if (prjCatalog != null &&
                    prjCatalog.provider.Connection.DbAdapter != null)
                {
                    prjCatalog.provider.Connection.DbAdapter.EndTransaction();
                }
            }

            return isValid;
        }
        #endregion

        #region Public Member Methods
        /// <summary>
        /// Removes resources associated with a project from within a persistent store. This includes features and inventories that have been added to the project.
        /// </summary>
        public void DeleteContents()
        {
            // Deletion is keyed only by the project's Xid and is delegated to the provider's
            // project DAO.
            provider.ProjectDao.DeleteContents(projectReference.Xid);
        }

        /// <summary>
        /// Saves the project metadata.
        /// </summary>
        public void PersistMetadata()
        {
        }
        #endregion
    }
}
