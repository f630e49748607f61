/*
 * Maps a provider invariant name to a provider factory and to the matching command provider
 * variant.
 */
using System.Data.OleDb;
using System.Data.Common;
using System.Data.Odbc;

namespace Telerik.Reporting.Processing.Data
{
    #region SqlCommandProviderFactory

    internal static class SqlCommandProviderFactory
    {
        public static ISqlProviderFactory GetProviderFactory(string providerName)
        {
            // An empty name falls back to System.Data.SqlClient.
            if (string.IsNullOrEmpty(providerName))
            {
                providerName = "System.Data.SqlClient";
            }
            
            SqlProviderFactory providerFactory = new SqlProviderFactory(providerName);
            return providerFactory;
        }

        public static ISqlCommandProvider GetCommandProvider(string providerName)
        {
            ISqlProviderFactory providerFactory = GetProviderFactory(providerName);

            if (!string.IsNullOrEmpty(providerName))
            {
                // The comparison ignores case. An unknown provider gets the base
                // SqlCommandProvider while its factory still uses that provider name, and an empty
                // name reaches the same fallback.
                switch (providerName.ToLowerInvariant())
                {
                    case "system.data.sqlclient":
                        return new SqlCommandProvider(providerFactory);
                    case "system.data.oledb":
                        return new OleDbCommandProvider(providerFactory);
                    case "system.data.odbc":
                        return new OdbcCommandProvider(providerFactory);
                }
            }
            return new SqlCommandProvider(providerFactory);
        }

    }
    #endregion
}
