/*
 * Resolves a connection name into its provider name and connection string, and returns the
 * caller's default when the name is empty or unknown. Lookup first asks an IDataConnectionService,
 * if one exists, and then the application configuration's connection strings. Every entry found is
 * cached for the life of this instance, so later requests for the same name skip both sources.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;

namespace Telerik.Reporting.Processing.Data
{
    class DataConnectionResolver
    {
        /// <summary>
        /// May be null, for example when GetService finds none; resolution then uses only the
        /// configuration connection strings.
        /// </summary>
        readonly IDataConnectionService dataConnectionService;
        readonly DataConnectionCollection connectionCache;

        public DataConnectionResolver(IServiceProvider serviceProvider)
            :
            this((IDataConnectionService)serviceProvider.GetService(typeof(IDataConnectionService)))
        {
            this.connectionCache = new DataConnectionCollection();
        }

        public DataConnectionResolver(IDataConnectionService dataConnectionService)
        {
            this.dataConnectionService = dataConnectionService;
            this.connectionCache = new DataConnectionCollection();
        }

        public string GetProviderName(string connectionName, string defaultValue)
        {
            var info = GetDataConnection(connectionName);
            return info != null ? info.ProviderName : defaultValue;
        }

        public string GetConnectionString(string connectionName, string defaultValue)
        {
            var info = GetDataConnection(connectionName);
            return info != null ? info.ConnectionString : defaultValue;
        }

        /// <summary>
        /// Unknown names are never cached, so every request for one queries the service and the
        /// configuration again.
        /// </summary>
        DataConnectionInfo GetDataConnection(string connectionName)
        {
            if (!string.IsNullOrEmpty(connectionName))
            {
                if (connectionCache.Contains(connectionName))
                    return connectionCache[connectionName];

                var connection = ResolveDataConnection(connectionName);
                if (connection != null)
                {
                    connectionCache.Add(connection);
                    return connection;
                }
            }
            return null;
        }

        DataConnectionInfo ResolveDataConnection(string connectionName)
        {
            // An entry from the service takes precedence over a configuration entry with the same
            // name.
            if (dataConnectionService != null)
            {
                var info = dataConnectionService.GetDataConnection(connectionName);
                if (info != null)
                    return info;
            }

            var settings = ConfigurationManager.ConnectionStrings[connectionName];
            if (settings != null)
            {
                // Configuration entries are tagged with DataConnectionType.Configuration.
                return new DataConnectionInfo(connectionName, settings.ProviderName, settings.ConnectionString, DataConnectionType.Configuration);
            }

            return null;
        }
    }
}
