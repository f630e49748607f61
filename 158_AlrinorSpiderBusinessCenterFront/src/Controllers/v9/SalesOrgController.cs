using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Version 9 sales organisation listing. The route is only the version prefix, and the action
    /// adds "salesOrganizations".
    /// </summary>
    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SalesOrgController : SbcBaseController
    {
        public SalesOrgController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
        {
        }

        // GET: api/v9/salesOrgs :
        /// <summary>
        /// Retrieves all sales organizations restricted by the following constraints:
        /// 
        /// <br/><br/>
        /// 
        /// - only sales organization, which are assigned to the user and his customer.
        /// 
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
        /// <param name="queryDetails">Query values for sorting the response</param>
        /// <returns>The list of sales organizations</returns>
        [HttpGet]
        [Route("salesOrganizations")]
        [SbcAuth]
        [SwaggerGroup("Sales Organisations")]
        [SwaggerResponse(StatusCodes.Status200OK, "Loading successful, obtain the list of Sales organization from the body.", typeof(ViewModel.v9.SalesOrgsVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Sales organizations are not found. " +
                "Possible reason could be that the requested Sales organization does not exist.")]
        [SwaggerResponse(StatusCodes.Status400BadRequest,
            "The request is invalid. Please check input parameter values.")]
        public IActionResult GetSalesOrgs([FromQuery] ViewModel.QueryDetailsVM queryDetails)
        {
            // The repository limits results to the user's and customer's sales organisations, and
            // it applies the paging and sorting too.
            var queryResult = SbcApiRepository.GetSalesOrgs(SessionToken, queryDetails);

            // A 404 is sent only for a null result on a valid request. An invalid request goes on
            // to FromResult.
            if (queryResult == null && ModelState.IsValid)
            {
                return StatusCodeWithReason(StatusCodes.Status404NotFound, "SalesOrgs are not found. " +
                    "Possible reason could be that the requested SalesOrgs does not exist.");
            }

            // A new sales organisation field has to be added to this projection, or the v9
            // response leaves it out.
            return FromResult(queryResult, records => new ViewModel.v9.SalesOrgsVM
            {
                SalesOrgs = records.Select(x => new ViewModel.v9.SalesOrgVM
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
    }
}
