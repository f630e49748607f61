/*
 * Declares region storage: lookup by id, name or an array of ids, lists that include polygons,
 * paged queries through QueryDetails, add, modify and delete, and an existence check that takes a
 * whole Region.
 */
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IRegionsRepository
    {
        Region GetRegion(int id);

        IList<Region> GetRegionsWithPolygons();
        IList<Region> GetRegionsWithPolygonsForRoverStatus();

        MultipleResult<Region> GetRegions(QueryDetails queryDetails);

        Region GetRegionByName(string regionName);

        int AddRegion(Region region);

        void ModifyRegion(Region region);

        void DeleteRegion(int regionId, int deletedByUserId, string language);

        IList<Region> GetRegionsWithPolygonsByIds(int[] regionIds);

        bool DoesRegionAlreadyExist(Region region);
    }
}
