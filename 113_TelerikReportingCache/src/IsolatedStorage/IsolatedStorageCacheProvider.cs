/*
 * Creates an isolated-storage cache named after the session key from the parameters, generating a
 * new "N"-format GUID when the key is missing or empty.
 */
using System;
using System.Collections;

using Telerik.Reporting.Cache.Interfaces;

namespace Telerik.Reporting.Cache.IsolatedStorage
{
	class IsolatedStorageCacheProvider : ICacheProvider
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

			return new IsolatedStorageCache(sessionKey);
		}
	}
}
