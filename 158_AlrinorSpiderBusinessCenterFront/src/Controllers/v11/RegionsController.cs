/*
 * Serves the v11 region list and single-region endpoints behind SbcAuth. Both actions pass the
 * session token and the request data to the repository. They then hand the result to the base
 * helpers FromResult or FromEntity together with Project, which turns each RegionDTO into a
 * RegionVM with its geometry converted to GeoJSON.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Utils;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Versioning;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Newtonsoft.Json;
using Swashbuckle.AspNetCore.Annotations;

using BadRequestObjectResult = Microsoft.AspNetCore.Mvc.BadRequestObjectResult;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    /// <summary>
    /// Controller to handle Regions things
    /// </summary>
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}/regions")]
    public sealed class RegionsController : SbcBaseController
    {
        /// <summary>
        /// new instance for each request
        /// </summary>
        /// <param name="sbcApiRepository"></param>
        public RegionsController(ISbcApiRepository sbcApiRepository)
                : base(sbcApiRepository)
        {
        }

        #region Regions API for v11

        /// <param name="queryDetails"></param>
        [HttpGet]
        [Route("")]
        [SbcAuth]
        [SwaggerGroup("Regions")]
        [SwaggerResponse(200, "Loading successful, obtain the list of regions from the body.", typeof(RegionsVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Regions are not found. Possible reason could be that the requested Region does not exist.")]
        [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetRegions([FromQuery] QueryDetailsVM queryDetails)
        {
            // queryDetails is bound from the query string and forwarded as is. Binding errors stay
            // in ModelState.
            QueryResult<RegionDTO> result = SbcApiRepository.GetRegions(SessionToken, queryDetails);

            // A null result becomes 404 only when the model is valid. With invalid input, the null
            // result is passed on to FromResult instead.
            if (result == null && ModelState.IsValid)
            {
                return StatusCodeWithReason(404, $"Regions are not found. Possible reason could be that the requested region does not exist.");
            }

            // The lambda receives the record collection and projects every record, giving one
            // RegionVM per RegionDTO.
            return this.FromResult(result, records => new RegionsVM()
            {
                Regions = records.Select(Project).ToArray()
            });
        }

        /// <param name="regionId"></param>
        [HttpGet]
        [Route("{regionId:int}")]
        [SbcAuth]
        [SwaggerGroup("Regions")]
        [SwaggerResponse(200, "Region was found. Read the response for the full region details.", typeof(RegionVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Region not found .")]
        public IActionResult GetRegion([FromRoute]int regionId)
        {
            // The int route constraint keeps non-numeric ids from reaching this action. How a null
            // region is reported is left to FromEntity.
            RegionDTO result = SbcApiRepository.GetRegion(SessionToken, regionId);
            return this.FromEntity(result, Project);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The geometry arrives as WKB geography and the base class turns it into a GeoJSON string.
        /// JsonConvert then parses that string, so the view model holds a JSON token rather than an
        /// escaped string.
        /// </summary>
        private static RegionVM Project(RegionDTO x)
        {
            return new RegionVM
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description,
                GeometryGeoJson = JsonConvert.DeserializeObject(SbcBaseController.GetGeoJsonFromWkbGeography(x.WcfGeography))
            };
        }
        #endregion
    }
}
