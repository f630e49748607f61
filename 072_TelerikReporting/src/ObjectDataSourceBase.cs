/*
 * Adds a parameter list to DataSource for sources backed by an object and a member. Derived
 * classes name that object and member through two abstract methods, which the IObjectDataSource
 * properties forward to. It reimplements ISimpleDataSource.Parameters so the interface yields this
 * list instead of the empty one from DataSource. Parameters are created once in the constructor or
 * restored by serialization, and are written to the designer only when non-empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents the base class for a business object as a data source.
    /// </summary>
    [ToolboxItemFilter("SA.Telerik.Reporting.6.2.13.109", ToolboxItemFilterType.Require)]
    public abstract class ObjectDataSourceBase : DataSource, IObjectDataSource, ISimpleDataSource
    {
        private readonly ObjectDataSourceParameterCollection parameters;

        /// <summary>
        /// Gets a collection with the data source parameters.
        /// </summary>
        /// <value>An <see cref="ObjectDataSourceParameterCollection"/> which represents the data source parameters.</value>
        [Description("Gets a collection with the data source parameters.")]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObjectDataSourceParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// ObjectDataSource returns DataMember here; OpenAccessDataSource returns
        /// ObjectContextMember.
        /// </summary>
        protected abstract string GetDataMember();

        string IObjectDataSource.DataMember
        {
            get { return this.GetDataMember(); }
        }

        protected abstract object GetDataSource();

        object IObjectDataSource.DataSource
        {
            get { return this.GetDataSource(); }
        }

        IEnumerable<DataSourceParameter> ISimpleDataSource.Parameters
        {
            get
            {
                return EnumerableExtensions.Cast<DataSourceParameter>(this.Parameters);
            }
        }

        internal bool ShouldSerializeParameters()
        {
            return this.parameters.Count > 0;
        }

        protected ObjectDataSourceBase()
        {
            this.parameters = new ObjectDataSourceParameterCollection();
        }

        protected ObjectDataSourceBase(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // Reads the "Parameters" key written by GetObjectData below, after the base has
            // restored the name and calculated fields.
            this.parameters = (ObjectDataSourceParameterCollection)serializationInfo.GetValue("Parameters", typeof(ObjectDataSourceParameterCollection));
        }

        protected override void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            base.GetObjectData(serializationInfo, streamingContext);

            // Writing after the base keeps the layout that derived classes extend: DataSource
            // keys, then Parameters, then their own.
            serializationInfo.AddValue("Parameters", this.Parameters);
        }
    }
}
