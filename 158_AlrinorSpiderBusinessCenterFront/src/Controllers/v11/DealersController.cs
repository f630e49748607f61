/*
 * Serves the version 11.0 dealer list. The session token and query details go to the repository,
 * and a null result from a valid request becomes a 404 with a reason. Anything else is handed to
 * FromResult with a projection that copies each dealer record into a DealerVM, wrapped in a
 * DealersVM. No mapper is involved, and every field is copied as it is.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
	/// <summary>
	/// Provides methods for Dealer related requests.
	/// </summary>
	[ApiVersion("11.0")]
	[Route("v{version:apiVersion}")]
	public sealed class DealersController : SbcBaseController
	{
		/// <summary>
		/// Initializes a new instance of DealersController with the given IoC container.
		/// </summary>
		/// <param name="sbcApiRepository">The repository to use.</param>
		public DealersController(ISbcApiRepository sbcApiRepository) :base(sbcApiRepository)
		{
		}

		/// <summary>
		/// Shows detailed Dealer Information.
		/// </summary>
		/// <remarks>Shows detailed Dealer Information. Results are paged, see the x-page-x headers</remarks>
		/// 
		/// <returns></returns>
		[HttpGet]
		[Route("dealers")]
		[SbcAuth]
		[SwaggerGroup("Dealers")]
		[SwaggerResponse(200, "Loading successful, obtain the list of dealers from the body.", typeof(DealersVM))]
		[SwaggerResponse(401, "Wrong session token.")]
		[SwaggerResponse(404, "Dealers are not found. Possible reason could be that the requested Dealer does not exist.")]
		[SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
		public IActionResult GetDealers([FromQuery]QueryDetailsVM queryDetails)
		{
			var result = SbcApiRepository.GetDealers(SessionToken, queryDetails);
			// The ModelState check keeps binding failures of queryDetails out of the 404 branch; a
			// null result with invalid input reaches FromResult unchanged.
			if (result == null && ModelState.IsValid)
			{
				return StatusCodeWithReason(404, "Dealers are not found. Possible reason could be that the requested Dealers does not exist.");
			}


			// The projection is built as an array with ToArray, so the records are enumerated once
			// here instead of lazily later.
			return FromResult(result,
				records => new DealersVM()
				{
					Dealers = records.Select(x => new DealerVM()
					{
						Id = x.Id,
						Description = x.Description,
						SalesOrgId = x.SalesOrgId,
						Hotline = x.Hotline,
						Mail = x.Mail,
						Name = x.Name,
						SoldToCompaniesNames = x.SoldToCompaniesNames
					}).ToArray()
				});
		}
	}
}
