/*
 * Serves the current user's app settings as JSON under userAppSettings: list all, read one by id,
 * and write one key from the request body, each passing the session token to the admin API.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
	[Authorize]
	[Route(UserAppSettingsController.BaseUrl)]
	public sealed class UserAppSettingsController : SbcControllerBase
	{
		public const string BaseUrl = "userAppSettings";

		[HttpGet]
		[Route("")]
		public JsonResult GetAll()
		{
			var settings = ApiRepository.GetUserAppSettings(SessionToken);

			return Json(settings);
		}

		[HttpGet]
		[Route("{id}")]
		public JsonResult GetSingle([FromRoute] string id)
		{
			// More than one returned entry makes SingleOrDefault throw.
			var settings = ApiRepository.GetUserAppSettings(SessionToken, new[] { id }).SingleOrDefault().Value;

			return Json(settings);
		}

		[HttpPost]
		[Route("{key}")]
		public void Set([FromRoute] string key, [FromBody] SetUserAppSettingViewModel model)
		{
			// The single key and the body value travel as a one-entry dictionary.
			var settings = new Dictionary<string, string> { { key, model.Value } };

			ApiRepository.SetUserAppSettings(SessionToken, settings);
		}
	}
}
