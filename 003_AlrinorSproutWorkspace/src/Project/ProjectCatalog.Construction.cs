namespace Alrinor.Sprout.Workspace.Project
{
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Persistence.Contracts;

    public sealed partial class ProjectCatalog
    {
        /// <summary>
        /// Opens the catalog of the project in its store: the project's namespace there is its
        /// location (ProjectManager.Create gives each project its own), as the inventory catalog
        /// opens an inventory's namespace.
        /// </summary>
        private ProjectCatalog(IProjectReference projectReference)
            : base(projectReference.Storage, projectReference.Location)
        {
            this.projectReference = projectReference;
            EntityManagerFactory = PersistenceProvider.GetFactory(
                EntityManagerFactoryKind.Project, Storage.ConnectionString, Namespace);
        }
    }
}
