/*
 * Admin usage page and a user lookup endpoint for Xpos. Index fills the shared Xpos view model and
 * chooses chart access: global-level users always get Everywhere, and everyone else gets the
 * configured setting. ListUsers collects either all users or the ones named by id, and returns
 * them as a JSON string keyed by user id.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public class XposUsageController : SbcAdminControllerBase
    {
        [Authorize(Roles = "MasterAdmin, SupportViewer, DealerAdministrator, DistributionChannelAdministrator, Operator")]
        [DoNotValidateLicense]
        public ActionResult Index()
        {
            var viewModel = new XposUsageModel();
            viewModel.FillXposViewModel(HttpContext, Application, Session, ApiRepository);

            viewModel.RinexDataAvailability = new RinexDataAvailabilityViewModel(Session.UserPrivileges.ToCoreModel().IsGlobalLevel() ? RinexDataAvailabilityChartsAccess.Everywhere : new XposSettingsModel(ApiRepository.GetConfiguration()).RinexDataAvailabilityChartsAccess, false);

            return View((object)viewModel);
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [HttpPost]
        public JsonResult ListUsers([FromBody] XposListUsersViewModel model)
        {
            WcfUser[] collectedUsers;
            if (model.IsSelectAll)
            {
                // Select-all requests one page of int.MaxValue entries from offset 0 with an empty
                // filter, so the whole list comes back in a single call. model.Ids is ignored on
                // this path.
                var result = ApiRepository.GetUsers(SessionToken, new WcfQueryDetails { PageSize = int.MaxValue, OrderAscending = true, SkipSize = 0, FilterString = string.Empty }, true);
                collectedUsers = result.Entries;
            }
            else
            {
                collectedUsers = ApiRepository.GetUsersByIds(SessionToken, model.Ids).ToArray();
            }

            // ToDictionary throws if two users share an id. Each entry keeps only the name, first
            // name, last name and company. The dictionary is serialized to a string inside the
            // "kml" property, so the client must parse it a second time.
            var kml = collectedUsers.ToDictionary(user => user.Id, user => (object)new { user.UserName, user.FirstName, user.LastName, user.Company });
            return Json(new { kml = JsonConvert.SerializeObject(kml) });
        }
    }
}
