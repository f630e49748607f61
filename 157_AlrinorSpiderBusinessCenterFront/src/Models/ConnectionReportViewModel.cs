/*
 * Settings and filters for the connection report page, fixed at construction to cover either all
 * users or one user.
 */
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ConnectionReportViewModel : MapViewModelBase
    {
        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public IEnumerable<SelectListItem> SubscriptionFilterList { get; set; } = new List<SelectListItem>();
        public bool RenderKPIs { get; }
        public string SubscriptionIdFilter { get; set; }
        public string CompanyFilter { get; set; }
        public string UserNameFilter { get; set; }
        public string RoverTypeFilter { get; set; }
        public UserPrivileges UserRole { get; }
        public ConnectionReportMode ReportMode { get; }
        public int? UserId { get; }

        public long MapZoomLastUpdate { get; set; }

        /// <summary>
        /// RenderKPIs takes the result of HasAccessToRtkKpis on the privilege's core model. The
        /// mode starts as AllUsers, and UserId stays null.
        /// </summary>
        public ConnectionReportViewModel(UserPrivileges privilege)
        {
            UserRole = privilege;
            RenderKPIs = privilege.ToCoreModel().HasAccessToRtkKpis();
            ReportMode = ConnectionReportMode.AllUsers;
        }

        /// <summary>
        /// Runs the one-argument constructor first, then switches the mode to SingleUser and
        /// records userId.
        /// </summary>
        public ConnectionReportViewModel(UserPrivileges privilege, int userId):this(privilege)
        {
            ReportMode = ConnectionReportMode.SingleUser;
            UserId = userId;
        }
    }
}
