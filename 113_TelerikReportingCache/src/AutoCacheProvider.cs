/*
 * Tries a file cache provider first, then an isolated storage one, returning the first cache
 * created without an exception. If both throw, it falls back to an in-memory cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telerik.Reporting.Cache.File;
using Telerik.Reporting.Cache.IsolatedStorage;
using Telerik.Reporting.Cache.Interfaces;
using Telerik.Reporting.Cache.Memory;

namespace Telerik.Reporting.Cache
{
    class AutoCacheProvider : ICacheProvider
	{
		ICollection<ICacheProvider> cacheProviders;

		public AutoCacheProvider()
		{
			// List order sets the priority: file before isolated storage.
			this.cacheProviders = new List<ICacheProvider>();
			this.cacheProviders.Add(new FileCacheProvider());
			this.cacheProviders.Add(new IsolatedStorageCacheProvider());
		}

		public ICache CreateCache(IDictionary parameters)
		{
			foreach (ICacheProvider provider in this.cacheProviders)
			{
				try
				{
					// Any exception moves on to the next provider rather than reaching the caller.
					return provider.CreateCache(parameters);
				}
				catch (Exception)
				{
				}
			}

			return new MemoryCache();
		}
    }
}
