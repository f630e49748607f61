// Stand-in for the reporting engine's cache provider contract
// (Telerik.Reporting.Cache.Interfaces.ICacheProvider): creates a cache from session information.
using System.Collections;

namespace Telerik.Reporting.Cache.Interfaces
{
    public interface ICacheProvider
    {
        ICache CreateCache(IDictionary sessionInfo);
    }
}
