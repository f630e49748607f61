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
using Swashbuckle.AspNetCore.Annotations;


#endregion
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
  /// <summary>
  /// The route is set per action, so the path here is v10/salesOrganizations.
  /// </summary>
  [ApiVersion("10.0")]
  [Route("v{version:apiVersion}")]
  public sealed class SalesOrgController : SbcBaseController
  {
    public SalesOrgController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
    {
    }

    #region Methods

    /// <summary>
    /// 
    ///Let's user get Salesorgs data.
    /// 
    /// 
    /// 
    /// **Sample request:**
    ///     GET /v10/salesOrganizations
    /// 
    /// 
    /// 
    ///   Values
    ///   -------
    /// 
    /// 
    /// 
    ///   id
    /// 
    ///   Name
    /// 
    ///   description
    /// 
    ///   CompanyName
    /// 
    ///   Mail
    /// 
    ///   HotLine
    /// 
    ///          
    /// 
    ///        
    /// 
    /// 
    /// </summary>
    /// <param name="queryDetails">    
    /// 
    ///   There are several ways to limit what is being queried from api.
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
    [Route("salesOrganizations")]
    [SbcAuth]
    [SwaggerGroup("Sales Organisations")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.OK, "Loading successful, obtain the list of Sales organization from the body.", typeof(SalesOrgsVM))]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Unauthorized, "Wrong session token.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.NotFound, "Sales organizations are not found. Possible reason could be that the requested Sales organization does not exist.", Type = null)]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.BadRequest, "The request is invalid. Please check input parameter values.", Type = null)]
    public IActionResult GetSalesOrgs([FromQuery] QueryDetailsVM queryDetails)
    {
      // The query options are handed to the repository unchanged, and the filtering, ordering and
      // paging are done there.
      var response = SbcApiRepository.GetSalesOrgs(SessionToken, queryDetails);
      // As with regions, 404 is returned only for a null result on a valid query; invalid query
      // options go through FromResult together with the model state.
      if (response == null && ModelState.IsValid)
      {
        return StatusCodeWithReason(StatusCodes.Status404NotFound, "SalesOrgs are not found. Possible reason could be that the requested SalesOrgs does not exist.");
      }

      // The fields are copied by hand, so a field added to SalesOrgVM stays empty until it is
      // listed here as well.
      return FromResult(response, records => new SalesOrgsVM
      {
        SalesOrgs = records.Select(x => new SalesOrgVM
        {
          Id = x.Id,
          CompanyName = x.CompanyName,
          Description = x.Description,
          Hotline = x.Hotline,
          Mail = x.Mail,
          Name = x.Name
        }).ToArray()
      });
    }

    #endregion
  }
}
