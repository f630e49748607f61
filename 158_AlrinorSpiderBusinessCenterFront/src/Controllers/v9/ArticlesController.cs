using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Version 9 controller for the article list; the route folds the requested API version into
    /// the path, so only v9 requests reach this class.
    /// </summary>
    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}/articles")]
    public sealed class ArticlesController : SbcBaseController
    {
        private readonly IMapper _mapper;

        public ArticlesController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
        {
            // Fails at construction when no mapper is registered, rather than with a null
            // reference later inside the record projection.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        // GET: api/v9/articles :
        /// <summary>
        /// Retrieves all available articles (the purchasable licenses which are visible by the customer) restricted by
        /// the following constraints:
        /// 
        /// <br/><br/>
        /// 
        /// - only articles of the <strong>dealer</strong> the <strong>user</strong> is currently using (a dealer which this user is member of).
        /// 
        /// <br/><br/>
        /// 
        /// - only articles which <strong>customer</strong> is allowed to see: either the customer is owned by the dealer or the <strong>customer</strong> has explicit read permission on it. The
        ///   <strong>customer</strong> of the <strong>user</strong> is used for this purpose. 
        ///   
        /// <br/><br/><hr/>
        /// 
        /// <strong>Filtering options</strong>
        /// 
        /// <br/><br/>
        /// 
        /// Additional filtering options can be provided to restrict the results. Please note that each option can be used in combination. 
        /// <br />
        /// This feature is supported as of API version 9.
        /// 
        /// <br/><br/>
        /// <strong>Sales organization</strong>
        /// 
        /// <br/><br/>
        /// 
        /// If the users <strong>sales organization</strong> is set then only articles made available via regions
        /// which are associated with this selected <strong>sales organization</strong> and are per regions subscriptions are returned.
        /// 
        /// <br/><br/>
        /// 
        /// The sales organization can be set by using the SBC UI or by using the SetSelectedSalesOrg method.
        /// 
        /// <br/><br/>
        /// 
        /// This allows a more dynamic filtering based on sales organizations.
        /// 
        /// <br/><br/>
        /// 
        /// <strong>Region/country code</strong>
        /// 
        /// <br/><br/>
        /// 
        /// <strong>Region/country code</strong> - if the users sales organization owns regions with articles per region subscriptions which
        /// are available via region or country codes then articles based on the selected customer or the selected customers
        /// customers country code can be filtered.
        /// 
        /// <br/><br/>
        /// 
        /// If no customer has been selected then the country code of the user is used.
        /// 
        /// <br/><br/> <hr/>
        /// 
        /// <strong>Sorting options</strong>
        /// 
        /// <br/><br/>
        /// 
        /// Results can be sorted by all available article properties but is limited to one sort direction.
        /// 
        /// <br/><br/>
        /// 
        /// For a description of all available properties please see the model section in the API description.
        /// 
        /// <br/><br/>
        /// 
        /// Please note that not all properties can be sorted. If sorting is possible for a given property is indicated via the
        /// <code>in query</code> setting of the property.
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
        /// <param name="queryDetails">Query values for filtering and sorting request</param>
        /// <returns>The available articles for the user</returns>
        [HttpGet]
        [Route("")]
        [SbcAuth]
        [SwaggerGroup("Articles")]
        [SwaggerResponse(StatusCodes.Status200OK, "Loading successful, obtain the list of articles from the body.", typeof(ViewModel.v9.ArticlesVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Articles are not found. " +
                "Possible reason could be that the requested Article does not exist.")]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetArticles([FromQuery] ViewModel.QueryDetailsVM queryDetails)
        {
            // The repository gets the session token and the raw query details; filtering, sorting,
            // paging and the dealer and customer restrictions all happen behind this call.
            var queryResult = SbcApiRepository.GetArticles(SessionToken, queryDetails);

            // A null result only turns into 404 while the model state is valid. With invalid query
            // details the null falls through to FromResult, which is left to produce the error
            // response, so this check must stay ahead of it.
            if (queryResult == null && ModelState.IsValid)
            {
                return StatusCodeWithReason(StatusCodes.Status404NotFound, "Articles are not found. " +
                    "Possible reason could be that the requested article does not exist.");
            }

            // Each record is copied field by field into the v9 view model. A new article property
            // has to be added here too, or it never reaches the client.
            return FromResult(queryResult, records => new ViewModel.v9.ArticlesVM
            {
                Articles = records.Select(x => new ViewModel.v9.ArticleVM
                {
                    Id = x.Id,
                    Name = x.Name,
                    Number = x.Number,
                    QuotaOverRun = x.QuotaOverRun,
                    QuotaLimit = x.QuotaLimit,
                    Description = x.Description,
                    AutoSubscription = x.AutoSubscription,
                    Status = _mapper.Map<ViewModel.v9.ArticleStatusVM>(x.Status),
                    Lifetime = _mapper.Map<ViewModel.v9.ArticleLifetimeVM>(x.Lifetime),
                    QuotaCode = x.QuotaCode != null ? _mapper.Map<ViewModel.v9.QuotaCodeVM>(x.QuotaCode.Value) : ViewModel.v9.QuotaCodeVM.None,
                    RestrictionType =_mapper.Map<ViewModel.v9.ArticleRegionRestrictionVM>(x.RestrictionType),
                    Regions = x.Regions,
                    RegionsPerSubscription = x.RegionsPerSubscription,
                    Pricing = x.Pricing
                }).ToArray()
            });
        }
    }
}
