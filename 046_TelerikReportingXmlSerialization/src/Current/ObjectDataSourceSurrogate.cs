/*
 * After the base surrogate rebuilds the ObjectDataSource, restores its DataSource from the
 * wrapper. A ClrType is loaded back as a Type, and any other value is passed through.
 */
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class ObjectDataSourceSurrogate : ObjectSurrogate<ObjectDataSource, ObjectDataSourceSerializable>
    {
        protected override ObjectDataSource GetDeserializedObject(ObjectDataSourceSerializable surrogate)
        {
            ObjectDataSource objectDataSource = base.GetDeserializedObject(surrogate);

            object dataSource = surrogate.DataSource;

            if (dataSource is ClrType)
            {
                // Becomes null if the named type can no longer be loaded.
                objectDataSource.DataSource = ((ClrType)dataSource).GetType();
            }
            else
            {
                objectDataSource.DataSource = dataSource;
            }

            return objectDataSource;
        }
    }
}
