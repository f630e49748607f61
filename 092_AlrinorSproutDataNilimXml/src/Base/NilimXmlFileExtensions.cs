using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.NilimXml.Base
{
    /// <summary>
    /// 表示数据保管单位的文件扩展。
    /// </summary>
    internal static class NilimXmlFileExtensions
    {
        /// <summary>
        /// 写入或替换数据保管。
        /// </summary>
        /// <typeparam name="T">数据类型。</typeparam>
        /// <param name="unit">数据保管单位。</param>
        /// <param name="dataSource">数据源。</param>
        /// <param name="entity">数据实体。</param>
        /// <param name="overwrite">是否覆盖已存在的同名对象实例。</param>
        internal static void Put<T>(this ICatalogOperationUnit unit, IDataSource dataSource, T entity, bool overwrite = false) where T : Groupable
        {
            // The source is set before the item is stored, so the stored entity already carries
            // its data source; reversing these lines would put the entity without that stamp.
            entity.DataSource = dataSource;
            unit.Put(entity, overwrite);
        }
    }
}
