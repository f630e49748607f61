/*
 * A data source over an object context and one of its members, which also carries a provider name
 * and a connection string. GetDataSource returns ObjectContext and GetDataMember returns
 * ObjectContextMember, so the query provider named by the DataProvider attribute sees them as the
 * object and member pair. ProviderName and ConnectionString are only stored and serialized here.
 * Serialization chains through ObjectDataSourceBase and DataSource before adding four keys of its
 * own.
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
    [ToolboxBitmap(typeof(OpenAccessDataSource), "Data.Resources.OpenAccessDataSource.ico")]
    [Description("Represents an Open Access data model to data items.")]
    [DisplayName("Open Access Data Source")]
    [Designer("Telerik.Reporting.Data.Design.OpenAccessDataSourceDesigner, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IDesigner")]
    [Designer("Telerik.Reporting.Design.VisualStudio.Data.OpenAccessDataSourceRootDesigner, Telerik.Reporting.Design.VisualStudio, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IRootDesigner")]
    [DataProvider("Telerik.Reporting.Processing.Data.OpenAccessQueryProvider, Telerik.Reporting.Processing.Data, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
    public class OpenAccessDataSource : ObjectDataSourceBase
    {
        /// <summary>
        /// The converter is given by assembly-qualified name, so it is resolved only when a
        /// designer looks it up.
        /// </summary>
        [TypeConverter("Telerik.Reporting.Data.Design.DataProviderNameConverter, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
        [Description("The managed provider name used to connect to data.")]
        [Category("Data")]
        [DefaultValue("")]
        public string ProviderName
        {
            get;
            set;
        }

        [Description("The connection string used to connect to data.")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        [Category("Data")]
        public string ConnectionString
        {
            get;
            set;
        }

        [Description("The object context used to connect to data.")]
        [DefaultValue(null)]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [Category("Data")]
        public object ObjectContext
        {
            get;
            set;
        }

        [Description("The object context member used to connect to data.")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        [Category("Data")]
        public string ObjectContextMember
        {
            get;
            set;
        }


        /// <summary>
        /// Feeds the IObjectDataSource.DataMember property in ObjectDataSourceBase.
        /// </summary>
        protected override string GetDataMember()
        {
            return ObjectContextMember;
        }

        protected override object GetDataSource()
        {
            return this.ObjectContext;
        }

        /// <summary>
        /// Sets the strings to empty, matching their DefaultValue attributes, and leaves the
        /// context null.
        /// </summary>
        public OpenAccessDataSource()
            : this(string.Empty, string.Empty, null, string.Empty)
        {
        }

        /// <summary>
        /// Each shorter constructor fills omitted strings with empty values and chains to the
        /// four-argument one. For example, (ctx, "Orders") yields ProviderName "", ConnectionString
        /// "", ObjectContext ctx and ObjectContextMember "Orders".
        /// </summary>
        public OpenAccessDataSource(object objectContext, string objectContextMember)
            : this(string.Empty, string.Empty, objectContext, objectContextMember)
        {
        }

        /// <summary>
        /// This overload takes the connection string first; the provider name stays empty.
        /// </summary>
        public OpenAccessDataSource(string connectionString, object objectContext, string objectContextMember)
            : this(string.Empty, connectionString, objectContext, objectContextMember)
        {
        }

        /// <summary>
        /// Values are stored as given, so null strings stay null rather than becoming empty.
        /// </summary>
        public OpenAccessDataSource(string providerName, string connectionString, object objectContext, string objectContextMember)
        {
            this.ProviderName = providerName;
            this.ConnectionString = connectionString;
            this.ObjectContext = objectContext;
            this.ObjectContextMember = objectContextMember;
        }

        protected OpenAccessDataSource(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // Base constructors have already restored the name, calculated fields and parameters;
            // the four keys read here must match those written by GetObjectData.
            this.ProviderName = serializationInfo.GetString("ProviderName");
            this.ConnectionString = serializationInfo.GetString("ConnectionString");
            // ObjectContext comes back as an untyped object, restored from whatever was serialized
            // under its key.
            this.ObjectContext = serializationInfo.GetValue("ObjectContext", typeof(object));
            this.ObjectContextMember = serializationInfo.GetString("ObjectContextMember");
        }

        protected override void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            // Base values come first, then these four keys; the order of the AddValue calls
            // doesn't matter for lookup, but the key names do.
            base.GetObjectData(serializationInfo, streamingContext);

            serializationInfo.AddValue("ProviderName", this.ProviderName);
            serializationInfo.AddValue("ConnectionString", this.ConnectionString);
            serializationInfo.AddValue("ObjectContext", this.ObjectContext);
            serializationInfo.AddValue("ObjectContextMember", this.ObjectContextMember);
        }
    }
}
