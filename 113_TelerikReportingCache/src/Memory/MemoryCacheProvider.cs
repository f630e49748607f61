/*
 * Ignores the parameters, including the session key, and returns a new empty in-memory cache on
 * each call.
 */
using System;
using System.Collections;

using Telerik.Reporting.Cache.Interfaces;

namespace Telerik.Reporting.Cache.Memory
{
	class MemoryCacheProvider : ICacheProvider
	{
		public ICache CreateCache(IDictionary sessionInfo)
		{
			return new MemoryCache();
		}
	}
}
