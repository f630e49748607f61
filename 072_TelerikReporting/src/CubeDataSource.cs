/*
 * Describes an OLAP cube query for a report: a connection string, an MDX select statement, the
 * parameters passed to it and mappings that rename result fields. The public constructors store
 * the two strings and create empty parameter and mapping collections, which callers then fill
 * because the collection setters are private. Binary serialization writes all four values in
 * GetObjectData under fixed keys. The protected constructor reads them back under the same keys
 * after the base type restores its own state. The DataProvider attribute names the type that
 * executes the query at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using Telerik.Reporting.Data;
using System.Runtime.Serialization;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents a data source that stores the database connection information.
    /// </summary>
    [Serializable]
    [DataProvider("Telerik.Reporting.Processing.Data.CubeQueryProvider, Telerik.Reporting.Processing.Data, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
    [System.Drawing.ToolboxBitmap(typeof(CubeDataSource), "Data.Resources.CubeDataSource.ico")]
    [Description("Represents an OLAP cube to data items.")]
    [DisplayName("Cube Data Source")]
    [Designer(
        "Telerik.Reporting.Data.Design.CubeDataSourceDesigner, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
        "System.ComponentModel.Design.IDesigner")]
    [Designer(
        "Telerik.Reporting.Design.VisualStudio.Data.CubeDataSourceRootDesigner, Telerik.Reporting.Design.VisualStudio, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
        "System.ComponentModel.Design.IRootDesigner")]
    [ToolboxItemFilter("SA.Telerik.Reporting.6.2.13.109", ToolboxItemFilterType.Require)]
    public class CubeDataSource : DataSource, ISimpleDataSource
    {
        /// <summary>
        /// The connection string used to connect to the OLAP database.
        /// </summary>
        [Editor(
            "Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
            typeof(UITypeEditor))]
        [Description("The connection string used to connect to the OLAP database.")]
        [Category("Data")]
        [DefaultValue("")]
        public string ConnectionString
        {
            // Stored as given. The parameterless constructor sets it to an empty string, which
            // matches DefaultValue, so the designer sees a new instance as unchanged.
            get;
            set;
        }

        /// <summary>
        /// The MDX command to execute against the data source.
        /// </summary>
        [Editor(
            "Telerik.Reporting.Design.GenericDataSourceEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
            typeof(UITypeEditor))]
        [DefaultValue("")]
        [Category("Data")]
        [Description("The MDX select statement to execute against the OLAP cube.")]
        public string SelectCommand
        {
            // Holds the MDX text as given, with no parsing or checks here; values for the query
            // come separately through Parameters.
            get;
            set;
        }


        /// <summary>
        /// Collection of parameters passed to the query.
        /// </summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Collection of parameters passed to the MDX select statement.")]
        public CubeDataSourceParameterCollection Parameters
        {
            // Only constructors assign it, so designer serialization with Content visibility
            // writes the items of this collection rather than replacing the collection itself.
            get;
            private set;
        }
        /// <summary>
        /// Collection of data field mapping between the name of the fields in the result set and the name used in the report.
        /// </summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Collection of mappings for the data source field names.")]
        public DataFieldMappingCollection Mappings
        {
            // Follows the same pattern as Parameters: the public constructors create it empty and
            // the protected constructor restores it from serialized data.
            get;
            private set;
        }

        #region ISimpleDataSource Members

        /// <summary>
        /// This explicit implementation makes the sequence of the base parameter type reachable
        /// only through an ISimpleDataSource reference, while the public Parameters property keeps
        /// its typed collection.
        /// </summary>
        IEnumerable<DataSourceParameter> ISimpleDataSource.Parameters
        {
            get { return EnumerableExtensions.Cast<DataSourceParameter>(this.Parameters); }
        }

        #endregion

        #region .ctor

        /// <summary>
        /// Initializes a new instance of the CubeDataSource class.
        /// </summary>
        public CubeDataSource()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CubeDataSource class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="selectCommand">The select command.</param>
        public CubeDataSource(
            string connectionString,
            string selectCommand)
        {
            // Both strings are stored without null checks, so a null passed here stays null.
            this.ConnectionString = connectionString;
            this.SelectCommand = selectCommand;
            // Each instance gets its own collections; if two data sources shared one, edits to one
            // would show up in the other.
            this.Parameters = new CubeDataSourceParameterCollection();
            this.Mappings = new DataFieldMappingCollection();
        }

        #endregion .ctor
        #region instance methods

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the CubeDataSource class.
        /// </summary>
        protected CubeDataSource(
            System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {            
            // These key strings must match the ones written in GetObjectData, because
            // SerializationInfo throws when a key is missing; renaming either side stops saved
            // data from being read.
            this.ConnectionString = serializationInfo.GetString("ConnectionString");
            this.SelectCommand = serializationInfo.GetString("SelectCommand");
            this.Parameters = (CubeDataSourceParameterCollection)serializationInfo.GetValue("Parameters", typeof(CubeDataSourceParameterCollection));
            this.Mappings = (DataFieldMappingCollection)serializationInfo.GetValue("Mappings", typeof(DataFieldMappingCollection));
        }

        /// <summary>
        /// Calls the base first so that inherited state is written along with the four values
        /// below.
        /// </summary>
        protected override void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            base.GetObjectData(serializationInfo, streamingContext);
            serializationInfo.AddValue("ConnectionString", this.ConnectionString);
            serializationInfo.AddValue("SelectCommand", this.SelectCommand);
            serializationInfo.AddValue("Parameters", this.Parameters);
            serializationInfo.AddValue("Mappings", this.Mappings);
        }

        #endregion

        #endregion instance methods
    }
}
