/*
 * Builds a SmartCache that pairs an in-memory cache with one from AutoCacheProvider, both created
 * from the same parameters.
 */
using System.Collections;
using Telerik.Reporting.Cache.Interfaces;
using Telerik.Reporting.Cache.Memory;

namespace Telerik.Reporting.Cache
{
    class SmartCacheProvider : ICacheProvider
    {
	    private ICacheProvider smallProvider;
	    private ICacheProvider largeProvider;

	    public SmartCacheProvider()
        {
            this.smallProvider = new MemoryCacheProvider();
            this.largeProvider = new AutoCacheProvider();
        }

	    public ICache CreateCache(IDictionary parameters)
	    {
		    // Both caches are created on each call, the memory one first; the storage one comes
		    // from AutoCacheProvider's own fallback chain.
		    ICache memoryCache = this.smallProvider.CreateCache(parameters);
		    ICache storageCache = this.largeProvider.CreateCache(parameters);
		    return new SmartCache(memoryCache, storageCache);
	    }
    }
}
