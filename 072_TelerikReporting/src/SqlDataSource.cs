/*
 * Describes a SQL query data source made of a provider name, a connection string, the select
 * command read as text or as a stored procedure, a timeout in seconds and a typed parameter
 * collection. All public constructors funnel into the four-argument one, the only place that sets
 * the 30-second timeout and creates an empty parameter collection. Binary serialization
 * round-trips the six values by name after the base state. The parameters are also exposed to
 * ISimpleDataSource users as a DataSourceParameter sequence.
 */
namespace Telerik.Reporting
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Collections.Generic;

	/// <summary>
	/// Represents a SQL database to data items.
	/// </summary>
    [Serializable()]
    [Description("Represents a SQL database to data items.")]
    [DisplayName("SQL Data Source")]
    [ToolboxBitmap(typeof(SqlDataSource), "Data.Resources.SqlDataSource.ico")]
    [System.ComponentModel.ToolboxItemFilter("SA.Telerik.Reporting.6.2.13.109", System.ComponentModel.ToolboxItemFilterType.Require)]
    [System.ComponentModel.Designer("Telerik.Reporting.Data.Design.SqlDataSourceDesigner, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IDesigner")]
    [System.ComponentModel.Designer("Telerik.Reporting.Design.VisualStudio.Data.SqlDataSourceRootDesigner, Telerik.Reporting.Design.VisualStudio, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", "System.ComponentModel.Design.IRootDesigner")]
    [DataProvider("Telerik.Reporting.Processing.Data.SqlQueryProvider, Telerik.Reporting.Processing.Data, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
	public class SqlDataSource : DataSource, ISimpleDataSource
	{
        /// <summary>
        /// The constructor and the DefaultValue attribute on CommandTimeout both use this value, so
        /// a new instance shows as unchanged; it must be a constant to appear in an attribute.
        /// </summary>
        const int defaultCommandTimeout = 30;
		/// <summary>
		/// Backing field for CommandTimeout; it keeps any assigned value, including zero or a
		/// negative number, unchanged.
		/// </summary>
		private int commandTimeout;

		/// <summary>
        /// Represents the connection string used to connect to data.
		/// </summary>
        [Description("The connection string used to connect to data.")]
        [Category("Data")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        public string ConnectionString { get; set; }

		/// <summary>
        /// Represents the managed provider name used to connect to data.
		/// </summary>
        [Description("The managed provider name used to connect to data.")]
        [Category("Data")]
        [TypeConverter("Telerik.Reporting.Data.Design.DataProviderNameConverter, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
        [DefaultValue("")]
        public string ProviderName { get; set; }

		/// <summary>
		/// Represents the SQL select statement or stored procedure to execute at run time.
		/// </summary>
        [Description("The SQL select statement or stored procedure to execute.")]
        [Category("Data")]
        [Editor("Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue("")]
        public string SelectCommand{ get; set;}

		/// <summary>
		/// Represents how the SQL select statement should be interpreted.
		/// </summary>
        [Description("Indicates how the select command to be interpreted.")]
        [Category("Data")]
        [DefaultValue(typeof(SqlDataSourceCommandType), "Text")]
        public SqlDataSourceCommandType SelectCommandType { get; set;}

		/// <summary>
		/// Represents the collection with parameters used in the select command.
		/// </summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Collection with data source parameters.")]
        public SqlDataSourceParameterCollection Parameters { get; private set; }

        /// <summary>
        /// Follows the component model ShouldSerialize naming pattern for Parameters and returns
        /// false for an empty collection, as right after construction, so there is nothing to
        /// persist.
        /// </summary>
        internal bool ShouldSerializeParameters()
        {
            return this.Parameters.Count > 0;
        }

        /// <summary>
        /// Explicit implementation, so the public property keeps its specific collection type while
        /// the interface sees DataSourceParameter items. EnumerableExtensions.Cast casts each
        /// element lazily, and a null collection enumerates as empty.
        /// </summary>
        IEnumerable<DataSourceParameter> ISimpleDataSource.Parameters
        {
            get
            {
                return EnumerableExtensions.Cast<DataSourceParameter>(this.Parameters);
            }
        }

		/// <summary>
		/// Represents the wait time in seconds before terminating the attempt to execute a command and generating 
		/// an error. The default is 30 seconds. 
		/// </summary>
        [Description("The wait time in seconds before terminating the attempt to retrieve data.")]
        [Category("Data")]
        [DefaultValue(defaultCommandTimeout)]
        public int CommandTimeout
        {
            get
            {
                return this.commandTimeout;
            }

            set
            {
                this.commandTimeout = value;
            }
        }

		/// <summary>
		/// The empty strings and Text mirror the DefaultValue attributes on the matching
		/// properties.
		/// </summary>
		public SqlDataSource() :
            this(string.Empty, string.Empty, string.Empty, SqlDataSourceCommandType.Text)
		{
		}

		/// <summary>
		/// The argument order differs from the longer overloads: new SqlDataSource("cs", "q") gives
		/// ProviderName "", ConnectionString "cs", SelectCommand "q" and command type Text.
		/// </summary>
		public SqlDataSource(string connectionString, string selectCommand) :
            this(string.Empty, connectionString, selectCommand, SqlDataSourceCommandType.Text)
		{
		}

		/// <summary>
		/// Same as the four-argument form, with SelectCommandType fixed to Text.
		/// </summary>
		public SqlDataSource(
			string providerName,
			string connectionString,
			string selectCommand) :
            this(providerName, connectionString, selectCommand, SqlDataSourceCommandType.Text)
		{
		}

		/// <summary>
		/// Every other public constructor ends here. A new constructor that does not chain here
		/// would leave Parameters null, and ShouldSerializeParameters would then throw.
		/// </summary>
		public SqlDataSource(
			string providerName,
			string connectionString,
			string selectCommand,
            SqlDataSourceCommandType selectCommandType)
		{
			this.ProviderName = providerName;
			this.ConnectionString = connectionString;
			this.SelectCommand = selectCommand;
			this.SelectCommandType = selectCommandType;
            this.CommandTimeout = defaultCommandTimeout;
			// The setter is private, so callers add to and remove from this same instance rather
			// than replacing it, except during deserialization.
			this.Parameters = new SqlDataSourceParameterCollection();
		}

        /// <summary>
        /// Runs instead of the public constructors during deserialization, so Parameters and the
        /// timeout come only from the stream. Each name must match one written by GetObjectData, or
        /// SerializationInfo throws.
        /// </summary>
        protected SqlDataSource(SerializationInfo serializationInfo, StreamingContext streamingContext) :
            base(serializationInfo, streamingContext)
        {
            this.ProviderName = serializationInfo.GetString("ProviderName");
            this.ConnectionString = serializationInfo.GetString("ConnectionString");
            this.CommandTimeout = serializationInfo.GetInt32("CommandTimeout");
            this.SelectCommand = serializationInfo.GetString("SelectCommand");
            // The enum is stored boxed and read back with its type before the cast unboxes it.
            this.SelectCommandType = (SqlDataSourceCommandType)serializationInfo.GetValue("SelectCommandType", typeof(SqlDataSourceCommandType));
            // The whole collection is restored as one serialized object, together with the
            // parameter objects it holds.
            this.Parameters = (SqlDataSourceParameterCollection)serializationInfo.GetValue("Parameters", typeof(SqlDataSourceParameterCollection));
        }

        /// <summary>
        /// Writes the base state first, then six entries. Their names must stay in step with the
        /// deserialization constructor and must not repeat a name the base added, since
        /// SerializationInfo rejects duplicates.
        /// </summary>
        protected override void GetObjectData(
            SerializationInfo serializationInfo,
            StreamingContext streamingContext)
        {
            base.GetObjectData(serializationInfo, streamingContext);

            serializationInfo.AddValue("ProviderName", this.ProviderName);
            serializationInfo.AddValue("ConnectionString", this.ConnectionString);
            serializationInfo.AddValue("CommandTimeout", this.CommandTimeout);
            serializationInfo.AddValue("SelectCommand", this.SelectCommand);
            serializationInfo.AddValue("SelectCommandType", this.SelectCommandType);
            serializationInfo.AddValue("Parameters", this.Parameters);
        }
	}

	/// <summary>
	/// Determines the type of the SQL select statement (either SqlDataSourceCommandType.Text or SqlDataSourceCommandType.StoredProcedure).
	/// </summary>
	public enum SqlDataSourceCommandType
	{
		/// <summary>
		/// Text is zero, the enum's default value, which matches the DefaultValue attribute on
		/// SelectCommandType.
		/// </summary>
		Text = 0,
		StoredProcedure = 1
	}
}
