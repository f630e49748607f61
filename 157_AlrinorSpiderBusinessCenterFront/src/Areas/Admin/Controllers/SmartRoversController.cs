/*
 * Lists the smart rover client registrations of one service package as JSON for an admin grid.
 * Rows are numbered in order, and each certificate is returned as Base64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Security.Cryptography;


namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers

{
    public class SmartRoversController : SbcAdminControllerBase
    {
        [HttpPost]
        public JsonResult List([FromQuery] int servicePackageId)
        {
            var SmartRoverList = ApiRepository.GetSmartRoversForArticle(servicePackageId, SessionToken);
            // rowCount is incremented inside the Select lambda, which runs while AddRange
            // enumerates. So SNo runs 1..n, and rowCount equals n by the time the JSON is built.
            // For example, three rovers give SNo 1, 2, 3 and total 3.
            var rowCount = 0;
            var SmartRovers = new List<SmartRoverViewModel>();
            SmartRovers.AddRange(
                SmartRoverList.Select(x =>
                {
                    var season = new SmartRoverViewModel
                    {   SNo = ++rowCount,
                        Id = x.Id,
                        ServicePackageId = x.ServicePackageId,
                        ClientAppName = x.ClientAppName,
                        Company = x.Company,
                        CertificateThumbprint=x.CertificateThumbprint,
                        CertificateBase64 =Convert.ToBase64String(x.Certificate)
                    };
                    return season;
                })
            );
            // The list is sent under the key Season, with data fixed to "OK".
            return Json(new
            {
                data = "OK",
                Season = SmartRovers,
                total = rowCount
            });
        }
    }
}
