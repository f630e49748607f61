using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Newtonsoft.Json;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Version 9 region listing, with geometry returned as parsed GeoJSON.
    /// </summary>
    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}/regions")]
    public sealed class RegionsController : SbcBaseController
    {
        public RegionsController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
        {
        }

        // GET: api/v9/regions :
        /// <summary>
        /// Retrieves the list of regions to which the user has access to. Regions are always queried within the scope of
        /// the users customer.
        /// 
        /// <br/><br/>
        /// 
        /// API consumers are expected to restrict the regions by applying a filter, otherwise the response can become
        /// quite large, especially on geometries. For example, using a region type filter can reduce the number of
        /// geometries to just a few countries.
        /// 
        /// <br/><br/>
        /// 
        /// Additionally, geometries can be constrained with a transformation parameter, however this can only be applied
        /// on a single geometry only.
        /// 
        /// <br/><br/>
        /// 
        /// Sive sizes can further be constrained by compacting the result if using the geometry transformation. Note with
        /// that the compaction factor is very sensitive and care needs to be taken as too high values have a very adverse
        /// effect on the shape of the polygon. Test with values between 0.00001 and 0.0000001 and restrict your filter to
        /// just a single geometry or small set of geometries.
        /// 
        /// <br/><br/>
        /// 
        /// Please note that the geometry is returned in WKT format. Therefore some parsing logic must be applied to this
        /// string to convert it into a format, which your application can use.
        /// 
        /// <br/><br/><hr/>
        /// 
        /// Use cases:
        /// 
        /// - Get all regions for the pre-selected sales organization:
        /// 
        /// ```
        /// api/v9/regions
        /// ```
        /// 
        /// <br/><br/>
        /// 
        /// - Get a region by Id restricted by one or multiple sales organization which have access to the region:
        /// 
        ///  ```
        /// api/v9/regions?regionId=123456&salesOrganization=abcd
        /// ```
        /// 
        /// <br/><br/> <hr/>
        /// 
        /// <strong>Filtering options</strong>
        /// 
        /// <br/><br/>
        /// 
        /// Results can be constrained by applying filters.
        /// 
        /// <br/><br/>
        /// 
        /// For a description of all available properties please see the model section in the API description.
        /// 
        /// <br/><br/>
        /// 
        /// Please note that not all properties can be sorted. If sorting is possible for a given property is indicated
        /// via the <code>in query</code> setting of the property.
        /// 
        /// <br/><br/> <hr/>
        /// 
        /// <strong>Sorting options</strong>
        /// 
        /// <br/><br/>
        /// 
        /// Regions can be sorted by regionId, as well as sales organization.
        /// 
        /// <br/><br/>
        /// 
        /// Please note that not all properties can be sorted. If sorting is possible for a given property is indicated
        /// via the <code>in query</code> setting of the property.
        /// 
        /// <br/><br/><hr/>
        /// 
        /// <strong>Pagination</strong>
        /// 
        /// <br/><br/>
        /// 
        /// Results can be paginated via the take and skip parameters. The default value for take is 30 items per page.
        /// 
        /// <br/><br/>
        /// 
        /// The pagination information is returned via response headers of the request.
        /// 
        /// </summary>
        /// <param name="queryDetails">Query values for filtering, sorting and transforming geometries</param>
        /// <returns>List of available regions for the user</returns>
        [HttpGet]
        [Route("")]
        [SbcAuth]
        [SwaggerGroup("Regions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Loading successful, obtain the list of regions from the body.",
            typeof(ViewModel.v9.RegionsVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Regions are not found. " +
                "Possible reason could be that the requested Region does not exist.")]
        [SwaggerResponse(StatusCodes.Status400BadRequest,
            "The request is invalid. Please check input parameter values.")]
        public IActionResult GetRegions([FromQuery] ViewModel.QueryDetailsVM queryDetails)
        {
            // Scoping to the user's customer, filtering and geometry transformation all happen
            // behind this call.
            var queryResult = SbcApiRepository.GetRegions(SessionToken, queryDetails);

            // A null result gives 404 only when the model state is valid. An invalid request is
            // passed to FromResult, which reports it as a request error.
            if (queryResult == null && ModelState.IsValid)
            {
                return StatusCodeWithReason(StatusCodes.Status404NotFound, "Regions are not found. " +
                    "Possible reason could be that the requested region does not exist.");
            }

            return FromResult(queryResult, records =>
            {
                var result = new ViewModel.v9.RegionsVM();

                // Both endpoints share Project, so the list and the single region always serialise
                // the same way.
                result.Regions = records.Select(Project).ToArray();

                return result;
            });
        }

        // GET: api/v9/regions/1234 :
        /// <summary>
        /// Retrieves the detail description of the requested region.
        /// <br />
        /// Please make sure you provide a valid sessionToken when calling this resource.
        /// 
        /// <br/><br/><hr/>
        /// 
        /// Example query:
        /// 
        /// ```
        /// api/v9/region/12345
        /// ```
        /// </summary>
        /// <param name="regionId">Id of the requested region</param>
        /// <returns>License details</returns>
        [HttpGet]
        [Route("{regionId:int}")]
        [SbcAuth]
        [SwaggerGroup("Regions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Region was found. Read the response for the full region details.",
            typeof(ViewModel.v9.RegionVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Region not found .")]
        public IActionResult GetRegion([FromRoute] int regionId)
        {
            // The route constraint allows only integer ids, and a non-numeric segment never
            // matches this action.
            var region = SbcApiRepository.GetRegion(SessionToken, regionId);

            // FromEntity gets the entity and the projection, and whether a null region turns into
            // a 404 is decided there.
            return FromEntity(region, Project);
        }

        /// <summary>
        /// The GeoJSON text is parsed back into a JSON object, so the response holds a nested
        /// object and not an escaped string, whatever the response format.
        /// </summary>
        static ViewModel.v9.RegionVM Project(RegionDTO x) => new ViewModel.v9.RegionVM
        {
            // NOTE: JSON is the default in GeoJson serialization
            // This ensures formatting and Format.Geojson is aligned (as JSON.Net performs the serialization during response formatting)
            GeometryGeoJson = JsonConvert.DeserializeObject(GetGeoJsonFromWkbGeography(x.WcfGeography)),
            Description = x.Description,
            Name = x.Name,
            Id = x.Id
        };
    }
}
