/*
 * Serves an admin page listing mobile devices and the POST endpoint that fills its paged data
 * table. Index hands the view the phone type from the query string and the session's privileges.
 * List turns the table parameters into a query and fetches a total count and one page of devices,
 * both scoped to the session's distribution channel and optionally filtered by platform. It then
 * shapes each row into JSON with a running serial number.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.FeatureManagement;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, SupportViewer, Operator")]
    public sealed class DevicesController : SbcAdminControllerBase
    {
        public ActionResult Index([FromQuery] string phoneType = "")
        {
            ViewBag.phoneType = phoneType;
            ViewBag.UserRole = Session.UserPrivileges;
            return View();
        }

        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            WcfQueryDetails queryDetails = parameters.ToQueryDetails();

            IEnumerable<Device> list;
            var distributionChannelId = Session.DistributionChannelId;
            int itemsTotalCount;

            if (parameters.SearchByType.HasValue)
            {
                MobileDevicePlatform platform;
                // A SearchByType of 2 selects Android and 3 selects iOS. Any other value uses the
                // enum's default value.
                switch (parameters.SearchByType.Value)
                {
                    case 2: //android
                        platform = MobileDevicePlatform.Android;
                        break;
                    case 3: //ios
                        platform = MobileDevicePlatform.iOS;
                        break;
                    default:
                        platform = default(MobileDevicePlatform);
                        break;
                }

                // The count and the page are fetched with identical arguments, so the total
                // matches the filtered rows the table pages through.
                itemsTotalCount = ApiRepository.GetDevicesCount(SessionToken, queryDetails, distributionChannelId, 0, (int)platform);
                list = ApiRepository.GetDevices(SessionToken, queryDetails, distributionChannelId, 0, (int)platform);
            }
            else
            {
                itemsTotalCount = ApiRepository.GetDevicesCount(SessionToken, queryDetails, distributionChannelId, -1, -1);
                list = ApiRepository.GetDevices(SessionToken, queryDetails, distributionChannelId, -1, -1);
            }

            int sNo = 1;

            // Serial numbers carry on across pages. A SkipSize of 20 numbers the first row 21.
            // With no skip, numbering starts at 1.
            if (queryDetails.SkipSize > 0)
            {
                sNo = queryDetails.SkipSize + 1;
            }

            var res = list.Select((r, index) => new
            {
                sNo = sNo + index,
                r.Id,
                r.DeviceType,
                r.MobileDevicePlatformNumeric,
                userId = r.UserId.GetValueOrDefault(),
                r.UserName,
                r.CompanyName,
                r.DeviceInfo,
                r.Notification,
                lastUpdateDateTime = !r.LastUpdateDateTime.HasValue ? string.Empty : r.LastUpdateDateTime.Value.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                r.EmailAddress,
                r.FirstName,
                r.LastName,
                r.RoverFirmware,
                r.RoverSerialNo,
                r.AlrinorSensorSerialNumber,
                r.AlrinorSensorHardwareId,
                isRoverAssigned = r.UserId > 0 && r.UserId != null,
                isSensorAssigned = r.UserId > 0 && r.UserId != null,
            });

            return Json(new { Result = "OK", Records = res, TotalRecordCount = itemsTotalCount });
        }
    }
}
