/*
 * Describes an entity data model source through three settable values: a connection string, an
 * object context and the name of a member on that context. The two overridden getters report the
 * object context and member as this source's data source and data member. The connection string is
 * only stored and serialized here. Every public constructor chains to the three-argument one, and
 * binary serialization writes and reads the same three named entries after the base state.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents an Entity data model to data items.
    /// </summary>
    [Serializable()]
    [Description("Represents an Entity data model to data items.")]
    [DisplayName("Entity Data Source")]
    [ToolboxBitmap(typeof(EntityDataSource), "Data.Resources.EntityDataSource.ico")]
    [DataProvider("Telerik.Reporting.Processing.Data.EntityQueryProvider, Telerik.Reporting.Processing.Data, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
    [System.ComponentModel.Designer("Telerik.Reporting.Data.Design.EntityDataSourceDesigner, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IDesigner")]
    [System.ComponentModel.Designer("Telerik.Reporting.Design.VisualStudio.Data.EntityDataSourceRootDesigner, Telerik.Reporting.Design.VisualStudio, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IRootDesigner")]
	public class EntityDataSource : ObjectDataSourceBase
	{
		/// <summary>
		/// Represents the connection string (data model name) used to connect to data.
		/// </summary>
        [Description("The connection string used to connect to data.")]
        [Category("Data")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        public string ConnectionString { get; set; }

		/// <summary>
		/// Represents the object context which is used to connect to data.
		/// </summary>
		[Description("The object context used to connect to data.")]
        [Category("Data")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue(null)]
        public object ObjectContext { get; set; }

        /// <summary>
        /// Represents the object context member which is used to connect to data.
        /// </summary>
        [Description("The object context member used to connect to data.")]
        [Category("Data")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        public string ObjectContextMember { get; set; }

		/// <summary>
		/// Reports ObjectContextMember as the data member, passing an empty or null name through
		/// unchanged.
		/// </summary>
		protected override string GetDataMember()
		{
			return this.ObjectContextMember;
		}

		/// <summary>
		/// Reports the stored object context as the data source, which is null when none was given,
		/// as with the parameterless constructor.
		/// </summary>
		protected override object GetDataSource()
		{
			return this.ObjectContext;
		}


        /// <summary>
        /// These defaults match the DefaultValue attributes (empty strings and a null context), so
        /// a new instance shows as unchanged in the property grid.
        /// </summary>
        public EntityDataSource()
            : this(string.Empty, null, string.Empty)
		{
		}

        /// <summary>
        /// For an already-built context, this leaves ConnectionString empty and forwards the
        /// context and member name.
        /// </summary>
        public EntityDataSource(object objectContext, string objectContextMember)
            : this (string.Empty, objectContext, objectContextMember)
        { 
        }

        /// <summary>
        /// Assigns the arguments with no checks, so a null string stays null rather than becoming
        /// empty.
        /// </summary>
        public EntityDataSource(string connectionString, object objectContext, string objectContextMember)
		{
            this.ConnectionString = connectionString;
            this.ObjectContext = objectContext;
            this.ObjectContextMember = objectContextMember;
		}

        /// <summary>
        /// Deserialization constructor: the base restores its own state first, then the three
        /// entries written by GetObjectData are read back by the same names, and a missing name
        /// makes SerializationInfo throw.
        /// </summary>
        protected EntityDataSource(SerializationInfo serializationInfo, StreamingContext streamingContext) :
            base(serializationInfo, streamingContext)
        {
            this.ConnectionString = serializationInfo.GetString("ConnectionString");
            // Read as object because the context's type is not fixed here, so it comes back as
            // whatever type was written, or null.
            this.ObjectContext = serializationInfo.GetValue("ObjectContext", typeof(object));
            this.ObjectContextMember = serializationInfo.GetString("ObjectContextMember");
        }

        /// <summary>
        /// Writes the base state first, then the three values under names that must match the
        /// deserialization constructor exactly.
        /// </summary>
        protected override void GetObjectData(
            SerializationInfo serializationInfo,
            StreamingContext streamingContext)
        {
            base.GetObjectData(serializationInfo, streamingContext);

            serializationInfo.AddValue("ConnectionString", this.ConnectionString);
            // The formatter must be able to serialize the context object itself, so a context of a
            // non-serializable type makes serialization fail.
            serializationInfo.AddValue("ObjectContext", this.ObjectContext);
            serializationInfo.AddValue("ObjectContextMember", this.ObjectContextMember);
        }
	}
}
