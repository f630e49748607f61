/*
 * Wraps an OpenAccessDataSource and copies its ObjectContext. A Type value is replaced by a
 * ClrType, which can be written by name; OpenAccessDataSourceSurrogate turns it back after
 * reading.
 */
using System;
using System.ComponentModel;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class OpenAccessDataSourceSerializable : Serializable<OpenAccessDataSource>
    {
        [DefaultValue(null)]
        public object ObjectContext
        {
            get;
            set;
        }

        public OpenAccessDataSourceSerializable(OpenAccessDataSource openAcessDataSource)
            : base(openAcessDataSource)
        {
            // Values other than a Type are kept unchanged.
            this.ObjectContext = openAcessDataSource.ObjectContext;

            if (this.ObjectContext is Type)
            {
                this.ObjectContext = new ClrType((Type)this.ObjectContext);
            }
        }

        public OpenAccessDataSourceSerializable()
            : this(new OpenAccessDataSource())
        {
        }
    }
}
