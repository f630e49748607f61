/*
 * Serves the version 10 GET endpoint that lists articles for the caller's session. The query
 * details and the session token from the base controller go to the repository. A null result
 * becomes a 404 only when model binding succeeded; otherwise the result goes to FromResult with a
 * projection that turns each record into an ArticleVM. Status, lifetime, quota code and region
 * restriction go through the injected AutoMapper instance, while the other fields are copied
 * directly.
 */
using System;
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
using AutoMapper;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10;

/// <summary>
/// Articles.
/// </summary>
[ApiVersion("10.0")]
[Route("v{version:apiVersion}/articles")]
public sealed class ArticlesController : SbcBaseController
{
    /// <summary>
    /// Used only for the status, lifetime, quota code and restriction fields; the plain values are
    /// assigned by hand in the projection.
    /// </summary>
    private readonly IMapper _mapper;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sbcApiRepository">SBC API repository.</param>
    /// <param name="mapper">Mapper</param>
    public ArticlesController(ISbcApiRepository sbcApiRepository, IMapper mapper)
        : base(sbcApiRepository)
    {
        // A missing mapper fails when the controller is constructed rather than inside the first
        // request that maps a status.
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    /// <summary>
    /// Returns a list of articles.
    /// </summary>
    [HttpGet("")]
    [SbcAuth]
    [SwaggerGroup("Articles")]
    [SwaggerResponse(200, "Loading successful, obtain the list of articles from the body.", typeof(ArticlesVM))]
    [SwaggerResponse(401, "Wrong session token.")]
    [SwaggerResponse(404, "Articles are not found. Possible reason could be that the requested Article does not exist.")]
    [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
    public IActionResult GetArticles([FromQuery] QueryDetailsVM queryDetails)
    {
        var result = SbcApiRepository.GetArticles(SessionToken, queryDetails);
        // Both conditions are needed: when binding of QueryDetailsVM recorded errors, a null
        // result is not reported as missing articles but is passed on to FromResult.
        if (result == null && ModelState.IsValid)
        {
            return StatusCodeWithReason(404, "Articles are not found. Possible reason could be that the requested article does not exist.");
        }
        // The lambda builds the response body from the repository records. QuotaCode is nullable,
        // so a record without one becomes QuotaCodeVM.None, and a record with a value has that
        // value mapped.
        return FromResult(result, records => new ArticlesVM
        {
            Articles = records
                .Select(x => new ArticleVM
                {
                    Id = x.Id,
                    Status = _mapper.Map<ArticleStatusVM>(x.Status),
                    Lifetime = _mapper.Map<ArticleLifetimeVM>(x.Lifetime),
                    Name = x.Name,
                    Number = x.Number,
                    Description = x.Description,
                    AutoSubscription = x.AutoSubscription,
                    QuotaOverRun = x.QuotaOverRun,
                    QuotaLimit = x.QuotaLimit,
                    QuotaCode = x.QuotaCode.HasValue ? _mapper.Map<QuotaCodeVM>(x.QuotaCode.Value) : QuotaCodeVM.None,
                    RestrictionType = _mapper.Map<ArticleRegionRestrictionVM>(x.RestrictionType),
                    Regions = x.Regions,
                    RegionsPerSubscription = x.RegionsPerSubscription,
                    Pricing = x.Pricing
                })
                .ToArray()
        });
    }
}
