using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Version 9 dealer listing. The route is only the version prefix, and the action adds the
    /// "dealers" segment.
    /// </summary>
    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}")]
    public sealed class DealersController : SbcBaseController
    {
        /// <summary>
        /// Takes no mapper, because every dealer field is copied by hand below.
        /// </summary>
        public DealersController(ISbcApiRepository sbcApiRepository) : base(sbcApiRepository)
        {
        }

        // GET: api/v9/dealers :
        /// <summary>
        /// Retrieves all dealers restricted by the following constraints:
        /// 
        /// <br/><br/>
        /// 
        /// - only dealers already assigned to the user.
        /// 
        /// <br/><br/>
        /// 
        /// - all dealers also including with dealer type group (groups) assigned to the requesting dealer.
        /// 
        ///   If a dealer is a dealer group node with child dealers, those child dealers will also be listed. However, a child dealer will not list its parent.
        /// 
        /// - if <strong>customer number</strong> is added as parameter to the URL, then the result is additionally restricted to the provided customer.
        /// 
        /// ```
        /// api/v3/dealers?customerNumber=41100131
        /// ``` 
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
        /// <returns>The fetched license resource</returns>
        [HttpGet]
        [Route("dealers")]
        [SbcAuth]
        [SwaggerGroup("Dealers")]
        [SwaggerResponse(StatusCodes.Status200OK, "Loading successful, obtain the list of dealers from the body.", typeof(ViewModel.v9.DealersVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Dealers are not found. " +
                "Possible reason could be that the requested Dealer does not exist.")]
        [SwaggerResponse(StatusCodes.Status400BadRequest,
            "The request is invalid. Please check input parameter values.")]
        public IActionResult GetDealers([FromQuery] ViewModel.QueryDetailsVM queryDetails)
        {
            // The token and query details go straight to the repository, which applies the user,
            // dealer group and customer restrictions.
            var queryResult = SbcApiRepository.GetDealers(SessionToken, queryDetails);

            // A 404 is sent only for a null result on a valid request. Invalid input is handed on
            // to FromResult, so that it can report the request error instead.
            if (queryResult == null && ModelState.IsValid)
            {
                return StatusCodeWithReason(StatusCodes.Status404NotFound, "Dealers are not found. " +
                    "Possible reason could be that the requested Dealers does not exist.");
            }

            // A new dealer field has to be added to this projection, or the v9 response drops it.
            return FromResult(queryResult, records => new ViewModel.v9.DealersVM
            {
                Dealers = records.Select(x => new ViewModel.v9.DealerVM
                {
                    Id = x.Id,
                    Description = x.Description,
                    SalesOrgId = x.SalesOrgId,
                    Hotline = x.Hotline,
                    Mail = x.Mail,
                    Name = x.Name,
                    SoldToCompaniesNames = x.SoldToCompaniesNames,
                }).ToArray()
            });
        }
    }
}
