/*
 * Holds the name, provider, connection string and origin of a data connection. An instance comes
 * either from a configuration-file connection string entry, marked Configuration, or from
 * constructor arguments, where the type defaults to InlineString. ToString gives a display label.
 */
using System.Configuration;

namespace Telerik.Reporting.Processing.Data
{
    internal class DataConnectionInfo
    {
        #region Properties

        public string ConnectionName { get; set; }

        public string ProviderName { get; set; }

        public string ConnectionString { get; set; }

        public DataConnectionType ConnectionType { get; set; }

        #endregion

        #region Public static methods 

        public static DataConnectionInfo FromConfig(ConnectionStringSettings connectionStringSettings)
        {
            // Copies the entry's three strings; a null entry throws a NullReferenceException on
            // the first property read.
            return new DataConnectionInfo
            {
                ConnectionName = connectionStringSettings.Name,
                ProviderName = connectionStringSettings.ProviderName,
                ConnectionString = connectionStringSettings.ConnectionString,
                ConnectionType = DataConnectionType.Configuration
            };
        }

        #endregion

        #region Constructors

        /// <summary>
        /// All three strings start empty rather than null, with type InlineString.
        /// </summary>
        public DataConnectionInfo() : this(string.Empty, string.Empty, string.Empty)
        {
        }

        public DataConnectionInfo(string connectionName, string providerName, string connectionString) :
            this(connectionName, providerName, connectionString, DataConnectionType.InlineString)
        {
        }

        public DataConnectionInfo(string connectionName, string providerName, string connectionString, DataConnectionType connectionType)
        {
            this.ConnectionName = connectionName;
            this.ProviderName = providerName;
            this.ConnectionString = connectionString;
            this.ConnectionType = connectionType;
        }

        #endregion

        /// <summary>
        /// Prefers the connection name and falls back to the raw connection string when the name is
        /// null or empty; name "" with string "Data Source=x" gives "Data Source=x".
        /// </summary>
        public override string ToString()
        {
            string str = ConnectionName;
            if (string.IsNullOrEmpty(str))
            {
                str = ConnectionString;
            }

            return str;
        }
    }
}
