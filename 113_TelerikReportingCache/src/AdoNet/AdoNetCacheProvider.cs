/*
 * Builds an ADO.NET-backed cache from a parameter dictionary by reading a session key, a provider
 * name and a connection string, then handing a command provider for that database to the cache. A
 * missing or empty session key becomes a new GUID in "N" format, so each such call gets a distinct
 * key.
 */
using System;
using System.Collections;
using System.Configuration;

using Telerik.Reporting.Cache.Interfaces;


namespace Telerik.Reporting.Cache.AdoNet
{
	class AdoNetCacheProvider : ICacheProvider
	{
		public ICache CreateCache(IDictionary parameters)
		{
			string sessionKey = string.Empty;
			if (parameters.Contains("sessionKey"))
			{
				sessionKey = (string)parameters["sessionKey"];
			}
			if (string.IsNullOrEmpty(sessionKey))
			{
				sessionKey = Guid.NewGuid().ToString("N");
			}

			string providerName = string.Empty;
			if (parameters.Contains("providerName"))
			{
				providerName = (string)parameters["providerName"];
			}

			string connectionString = string.Empty;
            if (parameters.Contains("connectionString"))
            {
                connectionString = (string)parameters["connectionString"];
            }

			// The connectionString value is first tried as the name of a configured connection
			// string. When such an entry exists, its provider name and connection string replace
			// both parameter values; otherwise the raw values are used.
			ConnectionStringSettings connection = ConfigurationManager.ConnectionStrings[connectionString];
			if (connection != null)
			{
				providerName = connection.ProviderName;
				connectionString = connection.ConnectionString;
			}

			AdoNetCommandProvider commandProvider = new AdoNetCommandProvider(providerName, connectionString);
			
			return new AdoNetCache(sessionKey, commandProvider);
		}
	}
}
