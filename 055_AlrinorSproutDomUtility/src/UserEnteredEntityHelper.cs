/*
 * Finds the catalog's data source for user-entered data, which is recognised only by its Time
 * equalling Constants.constDontCareDate, or builds one that carries that marker.
 */
using System.Linq;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Dom.Utility
{
    public static class UserEnteredEntityHelper
    {
        public static DataSource GetOrCreateUserEnteredDataSource(ProjectPerspective project)
        {
            return GetOrCreateUserEnteredDataSource(project.Catalog);
        }

        public static DataSource GetOrCreateUserEnteredDataSource(IPersistenceCatalog catalog)
        {
            // If several sources carry the marker, FirstOrDefault returns the first. If none does,
            // the new DataSource is returned without being added to catalog.DataSources here.
            return catalog.DataSources.FirstOrDefault(d => d.Time == Constants.constDontCareDate) ??
                   new DataSource
                       {
                           Name = "UserEntered",
                           CreatedAt = System.DateTime.Now,
                           Time = Constants.constDontCareDate,
                           Description = "Data Entered by the user, usually via the Grid Editor",
                           Transient = false
                       };
        }
    }
}
