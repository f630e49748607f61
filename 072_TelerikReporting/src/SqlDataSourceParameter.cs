/*
 * A DataSourceParameter that also carries a DbType and raises PropertyChanged for it as it does
 * for Name and Value. SqlDataSourceParameterConverter persists it as a (string, DbType, object)
 * constructor call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    [TypeConverter(typeof(SqlDataSourceParameterConverter))]
    [Serializable]
    public class SqlDataSourceParameter : DataSourceParameter
    {
        DbType dbType;

        [Description("The data type of the parameter.")]
        [Category("Data")]
        [DefaultValue(DbType.Object)]
        [MergableProperty(true)]
        public DbType DbType
        {
            get { return this.dbType; }
            set
            {
                // Only a real change raises the event; enum values are compared by value.
                if (this.dbType != value)
                {
                    this.dbType = value;
                    this.NotifyPropertyChanged("DbType");
                }
            }
        }

        public SqlDataSourceParameter()
            : this(null)
        {
        }

        /// <summary>
        /// Shorter constructors default the type to DbType.Object, matching the DefaultValue
        /// attribute, and the value to null.
        /// </summary>
        public SqlDataSourceParameter(string name)
            : this(name, DbType.Object)
        {
        }

        public SqlDataSourceParameter(string name, DbType dataType)
            : this(name, dataType, null)
        { }

        public SqlDataSourceParameter(string name, DbType dataType, object value)
        {
            this.Name = name;
            this.DbType = dataType;
            this.Value = value;
        }
    }
}
