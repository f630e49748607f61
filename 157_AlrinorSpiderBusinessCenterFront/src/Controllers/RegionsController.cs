/*
 * Returns region outlines as GeoJSON for a set of region ids, converting each region's WKB
 * geography through SbcControllerBase.GetGeoJsonFromWkbGeography.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
    [Authorize]
    public class RegionsController : SbcControllerBase
    {
        [HttpPost]
        public JsonResult LoadRegionsWithPolygonsByIds([FromBody] int[] regionIds)
        {
            // With no ids, Records is an empty list (a JSON array) and the backend is not called.
            // Otherwise it is an object keyed by region id.
            if (regionIds == null || regionIds.Length == 0)
            {
                return Json(new { Result = "OK", Records = new List<Region>() });
            }

            var regions = ApiRepository.GetRegionsWithPolygonsByIds(regionIds, SessionToken);
            var result = regions.ToDictionary(
                region => region.Id,
                region => SbcControllerBase.GetGeoJsonFromWkbGeography(region.WcfGeography)
            );
            return Json(new { Result = "OK", Records = result });
        }
    }
}
