namespace Alrinor.Sprout.Workspace.Project
{
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Persistence.Contracts;

    public sealed partial class ProjectCatalog
    {
        /// <summary>
        /// Opens the catalog of the project's own store (no namespace), as the inventory catalog does
        /// for an inventory.
        /// </summary>
        private ProjectCatalog(IProjectReference projectReference)
            : base(projectReference.Storage, null)
        {
            this.projectReference = projectReference;
            EntityManagerFactory = PersistenceProvider.GetFactory(
                EntityManagerFactoryKind.Project, Storage.ConnectionString, Namespace);
        }
    }
}
