/*
 * Serves the version 10 GET dealers endpoint. The query details and the session token go to the
 * repository, and a null result with valid model state becomes a 404 with a reason text. Any other
 * result goes to FromResult with a projection that copies each dealer record field by field into a
 * DealerVM. The route prefix carries only the version, so the action's own template adds the
 * dealers segment.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10;

/// <summary>
/// Dealers.
/// </summary>
[ApiVersion("10.0")]
[Route("v{version:apiVersion}")]
public sealed class DealersController : SbcBaseController
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sbcApiRepository">SBC API repository.</param>
    public DealersController(ISbcApiRepository sbcApiRepository)
        : base(sbcApiRepository)
    {
    }

    /// <summary>
    /// Returns a list of dealers.
    /// </summary>
    [HttpGet("dealers")]
    [SbcAuth]
    [SwaggerGroup("Dealers")]
    [SwaggerResponse(200, "Loading successful, obtain the list of dealers from the body.", typeof(DealersVM))]
    [SwaggerResponse(401, "Wrong session token.")]
    [SwaggerResponse(404, "Dealers are not found. Possible reason could be that the requested Dealer does not exist.")]
    [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
    public IActionResult GetDealers([FromQuery] QueryDetailsVM queryDetails)
    {
        var result = SbcApiRepository.GetDealers(SessionToken, queryDetails);
        // A null result counts as not found only when query binding succeeded; with binding errors
        // it is left to FromResult.
        if (result == null && ModelState.IsValid)
        {
            return StatusCodeWithReason(404, "Dealers are not found. Possible reason could be that the requested Dealers does not exist.");
        }
        // Unlike the articles endpoint, no mapper is involved: every field, including the sold-to
        // company names, is assigned directly.
        return FromResult(result, records => new DealersVM
        {
            Dealers = records
                .Select(x => new DealerVM
                {
                    Id = x.Id,
                    Description = x.Description,
                    SalesOrgId = x.SalesOrgId,
                    Hotline = x.Hotline,
                    Mail = x.Mail,
                    Name = x.Name,
                    SoldToCompaniesNames = x.SoldToCompaniesNames
                })
                .ToArray()
        });
    }
}
