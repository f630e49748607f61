/*
 * A data source that wraps an arbitrary business object plus an optional member name, handing both
 * to the query provider through the GetDataSource and GetDataMember overrides. Designer attributes
 * hook it into the toolbox and designers, and the DataProvider attribute names the type that
 * executes it. Binary serialization chains to ObjectDataSourceBase, then stores DataSource and
 * DataMember under their own keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    [Serializable]
    [ToolboxBitmap(typeof(ObjectDataSource), "Data.Resources.ObjectDataSource.ico")]
    [Description("Represents a business object to data items.")]
    [DisplayName("Object Data Source")]
    [Designer("Telerik.Reporting.Data.Design.ObjectDataSourceDesigner, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IDesigner")]
    [Designer("Telerik.Reporting.Design.VisualStudio.Data.ObjectDataSourceRootDesigner, Telerik.Reporting.Design.VisualStudio, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IRootDesigner")]
    [DataProvider("Telerik.Reporting.Processing.Data.ObjectQueryProvider, Telerik.Reporting.Processing.Data, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
    public class ObjectDataSource : ObjectDataSourceBase
    {
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [Description("The data source object that is used to connect to data.")]
        [DefaultValue(null)]
        [Category("Data")]
        public object DataSource { get; set; }

        [Category("Data")]
        [Description("The data source member that is used to connect to data.")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        public string DataMember { get; set; }

        /// <summary>
        /// Found by designer code generation through the naming convention, so a null or empty
        /// DataMember is not written out.
        /// </summary>
        internal bool ShouldSerializeDataMember()
        {
            return !string.IsNullOrEmpty(DataMember);
        }

        /// <summary>
        /// Restores the empty string, matching the DefaultValue attribute, so the designer's reset
        /// command clears the member.
        /// </summary>
        private void ResetDataMember()
        {
            this.DataMember = string.Empty;
        }

        protected override object GetDataSource()
        {
            return this.DataSource;
        }

        protected override string GetDataMember()
        {
            return this.DataMember;
        }

        public ObjectDataSource()
            :this(null, string.Empty)
        {
        }

        /// <summary>
        /// Arguments are stored as given with no checks; the parameterless constructor passes null
        /// and an empty member.
        /// </summary>
        public ObjectDataSource(object dataSource, string dataMember)
        {
            this.DataSource = dataSource;
            this.DataMember = dataMember;
        }

        protected ObjectDataSource(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // The base constructors restore the name, calculated fields and parameters first;
            // these keys must match the ones written by GetObjectData.
            this.DataSource = serializationInfo.GetValue("DataSource", typeof(object));
            this.DataMember = serializationInfo.GetString("DataMember");
        }

        protected override void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            // Base values are written first, then the two keys read back by the serialization
            // constructor.
            base.GetObjectData(serializationInfo, streamingContext);

            serializationInfo.AddValue("DataSource", this.DataSource);
            serializationInfo.AddValue("DataMember", this.DataMember);
        }
      
    }
}
