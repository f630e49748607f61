using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Workspace.Project
{
    public sealed partial class ProjectPerspective
    {
        /// <summary>Creates the query cache over the project's catalog, as the other perspectives do.</summary>
        protected override QueryCache CreateQueryCache(IProjectCatalog catalog)
        {
            return new QueryCache(catalog);
        }
    }
}
