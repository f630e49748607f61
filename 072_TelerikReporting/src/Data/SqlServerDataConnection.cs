/*
 * Data connection component that holds only a connection string. The DataProvider attribute names
 * the provider type that uses it, and the Designer and Editor attributes name the design-time
 * types that edit it. The name it exposes comes from the DataConnection base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Telerik.Reporting.Data
{    
    /// <summary>
    /// Represents a connection to a SQL Server database.
    /// </summary>
    [Serializable]
    [DataProvider("Telerik.Reporting.Processing.Data.SqlServer.SqlServerDataProvider, Telerik.Reporting.Processing.Data, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
    [Description("Represents a SQL database to data items.")]
    [Designer(
        "Telerik.Reporting.Data.Design.SqlServer.SqlServerDataConnectionDesigner, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b")]
    [DisplayName("SQL Server Data Connection")]
    [ToolboxBitmap(typeof(SqlServerDataConnection), "Resources.SqlDataSource.ico")]
    internal class SqlServerDataConnection : DataConnection
    {
        /// <summary>
        /// The connection string used to connect to data.
        /// </summary>
        [Category("Data")]
        [Description("The connection string used to connect to data.")]
        [DefaultValue("")]
        [Editor(
            "Telerik.Reporting.Data.Design.SqlServer.SqlServerConnectionStringEditor, Telerik.Reporting.Data.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
            typeof(System.Drawing.Design.UITypeEditor))]
        public string ConnectionString
        {
            // The connection string is stored as given, with no validation or parsing at this
            // level.
            get;
            set;
        }
    }
}
