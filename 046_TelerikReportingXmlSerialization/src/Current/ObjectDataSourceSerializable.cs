/*
 * Wraps an ObjectDataSource and copies its DataSource. A Type value is replaced by a ClrType,
 * which the XML can hold by name; ObjectDataSourceSurrogate turns it back after reading.
 */
using System;
using System.ComponentModel;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class ObjectDataSourceSerializable : Serializable<ObjectDataSource>
    {
        [DefaultValue(null)]
        public object DataSource
        {
            get;
            set;
        }

        public ObjectDataSourceSerializable(ObjectDataSource objectDataSource)
            : base(objectDataSource)
        {
            // Values other than a Type are kept unchanged.
            this.DataSource = objectDataSource.DataSource;

            if (this.DataSource is Type)
            {
                this.DataSource = new ClrType((Type)this.DataSource);
            }
        }

        public ObjectDataSourceSerializable()
            : this(new ObjectDataSource())
        {
        }
    }
}
