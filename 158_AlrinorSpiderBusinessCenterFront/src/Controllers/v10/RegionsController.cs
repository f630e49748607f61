#region Imports

using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Swashbuckle.AspNetCore.Annotations;


#endregion
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
  /// <summary>
  /// The regions are read through the caller's session token, which SbcAuth requires on each
  /// action.
  /// </summary>
  [ApiVersion("10.0")]
  [Route("v{version:apiVersion}/regions")]
  public sealed class RegionsController : SbcBaseController
  {
    public RegionsController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
    {
    }

    #region Methods

    /// <summary>
    /// 
    ///Let's user get list of regions.
    /// 
    /// 
    /// 
    /// **Sample request:**
    ///     GET /v10/regions
    /// 
    /// 
    /// 
    ///   Values
    ///   -------
    /// 
    /// 
    /// 
    ///   name
    /// 
    ///   description
    /// 
    ///   attribute_filter
    /// 
    ///   attribute_values
    /// 
    /// 
    ///   
    /// 
    ///          
    /// 
    ///   attribute_filter can be used to limit to users, contracts etc. Filter and value pairs can be combined with "|" character like so: User:{user}|Contract:SBCFreeUsers
    /// 
    ///          
    /// 
    ///        
    /// </summary>
    /// <param name="queryDetails">    
    /// 
    ///   There are several ways to limit what is being queried from api
    /// 
    /// 
    /// 
    ///   Values
    ///   -------
    /// 
    /// 
    /// 
    ///   $filter
    /// 
    ///   $orderby
    /// 
    ///   $select
    /// 
    ///   $top
    /// 
    ///   $skip
    /// 
    ///   $count
    /// 
    ///   $expand
    /// 
    ///   $search
    ///   
    /// 
    ///          
    /// 
    ///   $filter: Filters the results, based on a Boolean condition. e.g. ?$filter=greaterthan(foo, bar). Basic operators supported are equals, notequals, greaterthen, lessthan, greaterthanorequalto, lessthanorequalto 
    /// 
    ///          
    /// 
    ///   $select: Requests that the service return only a subset of the available properties. e.g. ?$select=foo,bar 
    /// 
    ///          
    /// 
    ///   $orderby: Specifies the order in which items are returned. e.g. ?$orderby=foo 
    /// 
    ///          
    /// 
    ///   $top: Returns only the first n results. e.g. ?$top=10 
    /// 
    ///          
    /// 
    ///   $skip: Skips the first n results. e.g. ?$skip=10 
    /// 
    ///          
    /// 
    ///   $search: search text e.g. ?$search=localization
    /// 
    ///          
    /// 
    ///  full api  info: https://autorest.azurewebsites.net/server/Pagination.html
    /// 
    ///          
    /// 
    ///        
    /// </param>
    /// <returns>
    /// </returns>
    [HttpGet]
    [Route("")]
    [SbcAuth]
    [SwaggerGroup("Regions")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.OK, "Loading successful, obtain the list of regions from the body.", typeof(RegionsVM))]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Unauthorized, "Wrong session token.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.NotFound, "Regions are not found. Possible reason could be that the requested Region does not exist.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.BadRequest, "The request is invalid. Please check input parameter values.", Type = null)]
    public IActionResult GetRegions([FromQuery] QueryDetailsVM queryDetails)
    {
      // The query options are passed to the repository as they came, so filtering, ordering and
      // paging happen there and not in this controller.
      var response = SbcApiRepository.GetRegions(SessionToken, queryDetails);

      // A null response is reported as 404 only when the query options were valid; with invalid
      // options FromResult gets the null result and the model state to turn into the error reply.
      if (response == null && ModelState.IsValid)
      {
        return StatusCodeWithReason(StatusCodes.Status404NotFound, "Regions are not found. Possible reason could be that the requested region does not exist.");
      }

      // Each record is projected the same way as the single-region endpoint, so list and detail
      // always agree in shape.
      return FromResult(response, records => new RegionsVM { Regions = records.Select(Project).ToArray() });
    }


    /// <summary>
    /// 
    /// Gets single region   
    /// 
    /// 
    /// 
    /// Return a region based on unique id.
    /// 
    /// 
    /// 
    /// **Sample request:**
    ///     GET /v10/regions/2
    /// 
    /// </summary>
    /// <param name="regionId">Region Id </param>
    /// <returns></returns>
    [HttpGet]
    [Route("{regionId:int}")]
    [SbcAuth]
    [SwaggerGroup("Regions")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.OK, "Region was found. Read the response for the full region details.", typeof(RegionVM))]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Unauthorized, "Wrong session token.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.NotFound, "Region not found .", Type = null)]
    public IActionResult GetRegion([FromRoute] int regionId)
    {
      // The route constraint accepts only integer ids, and any other path segment never reaches
      // this action.
      var region = SbcApiRepository.GetRegion(SessionToken, regionId);
      // FromEntity decides what a null region turns into, and Project runs only for the region it
      // is given.
      return FromEntity(region, Project);
    }

    /// <summary>
    /// The geometry arrives as WKB geography and is sent on as a parsed GeoJSON object rather than
    /// a string, so it is nested as real JSON in the response. A region whose geometry cannot be
    /// converted makes this projection throw.
    /// </summary>
    private static RegionVM Project(RegionDTO x)
    {
      return new RegionVM
      {
        Id = x.Id,
        Name = x.Name,
        Description = x.Description,
        GeometryGeoJson = JsonConvert.DeserializeObject(GetGeoJsonFromWkbGeography(x.WcfGeography))
      };
    }

    #endregion
  }
}
