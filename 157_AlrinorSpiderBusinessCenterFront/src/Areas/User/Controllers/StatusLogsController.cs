/*
 * Backs the user-portal status log screen. Index builds a view model holding the URLs of the two
 * data actions and of the usage report view. Both POST actions turn exceptions into JSON replies
 * after logging them. GetConnectionSummary answers with false, and ListConnections with an error
 * message.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using NLog;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers;


namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
	[Authorize(Roles = "User,EnterpriseConsumer")]
	public sealed class StatusLogsController : SbcUserControllerBase
	{
		private static readonly ILogger Log = LogManager.GetCurrentClassLogger();

		public ActionResult Index()
		{
			// Returns 401 whenever the application settings hide the logging server menus.
			if (!this.Application.CanSeeLoggingServerMenus())
			{
				return this.Unauthorized();
			}

			// The URLs come from Url.Action, so the view calls back into this controller and into
			// UsageReports.
			return View(
				new RoverErrorLogViewModel
				{
					DataUrl = Url.Action(nameof(ListConnections)),
					SummaryUrl = Url.Action(nameof(GetConnectionSummary)),
					DetailUrl = Url.Action(nameof(UsageReportsController.View), "UsageReports"),
					LoadDirect = true,
				});
		}

		[HttpPost]
		public JsonResult GetConnectionSummary([FromBody] GetConnectionSummaryViewModel model)
		{
			System.Collections.Generic.IEnumerable<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay> summary;
			JsonResult res;
			try
			{
				// Conversion, the repository call and projection all sit inside the try, so a bad
				// model also ends in the false reply.
				var query = model.ToWcfModel();
				var userName = this.Session.UserName;
				summary = this.ApiRepository.GetRoverConnectionSummaryForUser(this.SessionToken, userName, query);
				res = this.Json(summary.Select(x => new RoverConnectionQueryDayViewModel(x)));
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Could not create connection report");
				res = this.Json(false);
			}

			return res;
		}

		[HttpPost]
		public ActionResult ListConnections([FromBody] StatusLogsGetConnectionsViewModel model)
		{
			try
			{
				// Shares the admin list logic, but limits it to the session's own user name.
				return RoverErrorMessagesController.ListConnectionsImpl(this, model, this.Session.UserName);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Could not get connection list for rover error list - user portal");
				return this.Json(new { error = ex.Message });
			}
		}
	}
}
