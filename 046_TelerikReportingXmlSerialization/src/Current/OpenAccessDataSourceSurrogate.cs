/*
 * After the base surrogate rebuilds the OpenAccessDataSource, restores its ObjectContext from the
 * wrapper. A ClrType is loaded back as a Type, and any other value, including null, is passed
 * through.
 */
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class OpenAccessDataSourceSurrogate : ObjectSurrogate<OpenAccessDataSource, OpenAccessDataSourceSerializable>
    {
        protected override OpenAccessDataSource GetDeserializedObject(OpenAccessDataSourceSerializable surrogate)
        {
            OpenAccessDataSource openAccessDataSource = base.GetDeserializedObject(surrogate);

            object objectContext = surrogate.ObjectContext;

            if (objectContext is ClrType)
            {
                ClrType clrType = (ClrType)objectContext;
				// Becomes null if the recorded type cannot be loaded.
				openAccessDataSource.ObjectContext = clrType.GetType();
            }
            else
            {
                openAccessDataSource.ObjectContext = objectContext;
            }

            return openAccessDataSource;
        }
    }
}
