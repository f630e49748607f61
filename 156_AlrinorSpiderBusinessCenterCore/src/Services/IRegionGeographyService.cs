/*
 * Returns regions either as paged query results or by id, and has a separate call that refreshes a
 * region cache.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IRegionGeographyService
    {
        void RefreshRegionCache();
        MultipleResult<Region> GetRegions(QueryDetails queryDetails);
        Region GetRegion(int regionId);
    }
}
