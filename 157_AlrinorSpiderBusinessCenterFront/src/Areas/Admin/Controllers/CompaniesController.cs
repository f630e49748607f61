/*
 * Lists sold-to companies for the admin data tables as JSON. It pages and sorts through the shared
 * DataTableParameters and numbers the rows it returns.
 */
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    public class CompaniesController : SbcAdminControllerBase
    {
        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // Only global-level users can choose the distribution channel through this request
            // parameter; every other user is limited to their own DistributionChannelId, whatever
            // they send.
            var distributorIdParam = parameters.GetOptionalInt32("distributionChannelId", default);
            //Paramter utilized in SA - Companies Admin(AssignCompanies) and user related page(UserDetails) to get the            company list based on the contract level
            var contractLevel = Session.UserPrivileges.ToCoreModel().IsGlobalLevel() ? distributorIdParam : DistributionChannelId;
            var queryDetails = parameters.ToQueryDetails();
            // Maps the table's column names to backend sort fields; any other SortBy keeps the
            // order set by ToQueryDetails.
            switch (parameters.SortBy)
            {
                case "Name":
                    queryDetails.OrderBy = "CompanyName";
                    break;
                case "Number":
                    queryDetails.OrderBy = "CompanyNumber";
                    break;
            }
            // A null contract level is sent as 0.
            var soldToCompanyInfo = ApiRepository.GetSoldToCompanies(contractLevel.GetValueOrDefault(), queryDetails, SessionToken);
            // Entries without a company are dropped, since the projection below reads r.Company's
            // fields.
            var filteredData = soldToCompanyInfo.SoldToCompanyList.Where(c => c.Company != null);
            // Row numbers continue across pages: with StartIndex 20, the first row gets SNo 21.
            // The counter advances as ToList enumerates, so numbering follows the filtered rows
            // with no gaps.
            int sNo = parameters.StartIndex + 1;
            var result = filteredData.Select(r => new SoldToCompanyViewModel
            {
                SNo = sNo++,
                Id = r.Company.Id,
                Number = r.Company.Number,
                Name = r.Company.Name,
                DealerName = r.DealerName,
                IsInUse = r.IsInUse
            }).ToList();

            return Json(new { status = "OK", soldToCompanyInfo = result, totalCount = soldToCompanyInfo.TotalCount });
        }
    }
}
