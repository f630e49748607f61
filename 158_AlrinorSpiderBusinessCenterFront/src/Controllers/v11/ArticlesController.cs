/*
 * Serves the version 11.0 article list. It passes the caller's session token and query details to
 * the repository and returns 404 when nothing comes back from a valid request. Otherwise it
 * projects each record into an ArticleVM inside an ArticlesVM through FromResult. Status,
 * lifetime, quota code and restriction type are converted with the injected AutoMapper instance,
 * and the other fields are copied as they are.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
	/// <summary>
	/// Provides methods for Article related requests.
	/// </summary>
	[ApiVersion("11.0")]
	[Route("v{version:apiVersion}/articles")]
	public sealed class ArticlesController : SbcBaseController
	{
		private readonly IMapper _mapper;
		
		/// <summary>
		/// Initializes a new instance of ArticlesController with the given IoC container.
		/// </summary>
		/// <param name="sbcApiRepository">The repository to use.</param>
		/// <param name="mapper">The automapper instance to use.</param>
		public ArticlesController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
		{
			// Failing here at construction means the Map calls inside GetArticles never run
			// against a null mapper.
			_mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		}
		

		/// <summary>
		/// Shows detailed Article Information
		/// </summary>
		/// <remarks>Shows detailed Article Information. Results are paged, see the x-page-x headers</remarks>
		/// 
		/// <returns></returns>
		[HttpGet]
		[Route("")]
		[SbcAuth]
		[SwaggerGroup("Articles")]
		[SwaggerResponse(200, "Loading successful, obtain the list of articles from the body.", typeof(ArticlesVM))]
		[SwaggerResponse(401, "Wrong session token.")]
		[SwaggerResponse(404, "Articles are not found. Possible reason could be that the requested Article does not exist.")]
		[SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
		public IActionResult GetArticles([FromQuery]QueryDetailsVM queryDetails)
		{
			var result = SbcApiRepository.GetArticles(SessionToken, queryDetails);
			// Only a null result from a valid request becomes a 404; when model binding of
			// queryDetails failed, the null result goes on to FromResult instead.
			if (result == null && ModelState.IsValid)
			{
				return StatusCodeWithReason(404, "Articles are not found. Possible reason could be that the requested article does not exist.");
			}


			// QuotaCode is nullable on the record, and a missing value becomes QuotaCodeVM.None
			// instead of being passed to the mapper, so a record without a quota code still yields
			// a defined value.
			return FromResult(result,
				records => new ArticlesVM()
				{
					Articles = records.Select(x => new ArticleVM()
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
						Pricing = x.Pricing,
					}).ToArray()
				});
		}
	}
}
