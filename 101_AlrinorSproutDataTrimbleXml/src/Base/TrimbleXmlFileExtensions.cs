using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.TrimbleXml.Base
{
    /// <summary>
    /// Puts an imported entity into the operation unit, stamped with the file's data source.
    /// </summary>
    internal static class TrimbleXmlFileExtensions
    {
        internal static void Put<T>(this ICatalogOperationUnit unit, IDataSource dataSource, T entity, bool overwrite = false)
            where T : Groupable
        {
            entity.DataSource = dataSource;
            unit.Put(entity, overwrite);
        }
    }
}
