/*
 * Serves the v11 sales organization list behind SbcAuth. The class route is just the version
 * segment, so the action's path is v{version}/salesOrganizations. The action forwards the session
 * token and query details to the repository and turns a null result with a valid model into a 404.
 * Otherwise FromResult builds the response, with each record projected inline into a SalesOrgVM.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Versioning;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;

using BadRequestObjectResult = Microsoft.AspNetCore.Mvc.BadRequestObjectResult;
using Swashbuckle.AspNetCore.Annotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    /// <summary>
    /// Controller to handle Sales organizations
    /// </summary>
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SalesOrgController : SbcBaseController
    {
        /// <summary>
        /// new instance for each request
        /// </summary>
        /// <param name="sbcApiRepository"></param>
        public SalesOrgController(ISbcApiRepository sbcApiRepository)
                : base(sbcApiRepository)
        {
        }

        #region Sales Organization API for v11

        /// <summary>
        /// Get Sales organizations
        /// </summary>
        /// <param name="queryDetails"></param>
        /// <returns><seealso cref="SalesOrgVM"/></returns>
        [HttpGet]
        [Route("salesOrganizations")]
        [SbcAuth]
        [SwaggerGroup("Sales Organisations")]
        [SwaggerResponse(200, "Loading successful, obtain the list of Sales organization from the body.", typeof(SalesOrgsVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Sales organizations are not found. Possible reason could be that the requested Sales organization does not exist.")]
        [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetSalesOrgs([FromQuery] QueryDetailsVM queryDetails)
        {
            // queryDetails comes from the query string. Binding problems are kept in ModelState
            // rather than thrown, which is why the next check consults it.
            var result = SbcApiRepository.GetSalesOrgs(SessionToken, queryDetails);

            // Only a null result with valid input maps to 404 here. If ModelState holds errors,
            // the null result goes on to FromResult.
            if (result == null && ModelState.IsValid)
            { 
                return StatusCodeWithReason(404, $"SalesOrgs are not found. Possible reason could be that the requested SalesOrgs does not exist.");
            }

            // Each record has its six fields copied one to one into a SalesOrgVM, and the array
            // keeps the repository's order. A new field on SalesOrgVM needs a matching line in
            // this initializer, or it stays at its default.
            return this.FromResult(result, records => new SalesOrgsVM()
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
