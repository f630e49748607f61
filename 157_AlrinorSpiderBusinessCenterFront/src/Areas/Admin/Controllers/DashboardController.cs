/*
 * Serves the admin dashboard as a normal page and as a PDF preview, and saves how each user
 * arranges its panels. Index and ViewPdf build the same view model: a fresh dictionary of panels,
 * each pointing at a chart action on DashboardGraph with a localized title, plus an order taken
 * from the current user's stored preferences. ChangeOrder writes a new order into those same
 * preferences through ApiRepository, so the next Index or ViewPdf call picks it up. The panel
 * order is the only state these actions share, and it lives in the user record rather than in the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Controller for Dashboard. 
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    public sealed class DashboardController : SbcAdminControllerBase
    {
        #region Actions

        /// <summary>
        /// Shows the Dashboard page.
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Index()
        {
            // The user is loaded on each request, so an order saved by ChangeOrder shows up on the
            // next page load without any caching here.
            var panelOrder = ApiRepository.GetUser(CurrentUserId, SessionToken).Preferences.DashboardPanelOrder;

            // Panels and PanelsOrder are built separately: the dictionary depends on the licence
            // check below, while the order comes only from the stored preference.
            return View("Index", new DashboardViewModel
            {
                Panels       = GetDashboardPanelsForView(),
                PanelsOrder  = DashboardPanel.GetOrderedPanelsForView(panelOrder),
            });
        }

        /// <summary>
        /// Change panel order.
        /// </summary>
        /// <param name="model">View model.</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ChangeOrder([FromBody] DashboardChangeOrderViewModel model)
        {
            // The whole user is fetched so the full Preferences object can be sent back with only
            // the panel order changed; the other preference values go back as they were read.
            var user                              = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // PackPanels turns the posted order into the stored form that Index and ViewPdf later
            // pass to GetOrderedPanelsForView.
            user.Preferences.DashboardPanelOrder  = DashboardPanel.PackPanels(model.Order);

            // The update is keyed by the user's CredentialId taken from the fetched record, not by
            // CurrentUserId.
            ApiRepository.UpdateUserPreferences(user.CredentialId, user.Preferences, SessionToken);
            // An empty JSON string is returned, so the caller learns only that the request
            // completed.
            return Json(string.Empty);
        }

        /// <summary>
        /// View pdf.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public ViewResult ViewPdf()
        {
            // Same data path as Index; only the view differs, so a change to one model should be
            // mirrored in the other.
            var panelOrder = ApiRepository.GetUser(CurrentUserId, SessionToken).Preferences.DashboardPanelOrder;

            return View("PdfPreview", new DashboardViewModel
            {
                Panels       = GetDashboardPanelsForView(),
                PanelsOrder  = DashboardPanel.GetOrderedPanelsForView(panelOrder),
            });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns dashboard panels.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, DashboardPanel> GetDashboardPanelsForView()
        {
            // Keys identify the panels and are compared case-sensitively by the default dictionary
            // comparer, so mixed forms such as "ConnectedRoverTypesCount" and "kpiNewCustomers"
            // must be matched exactly wherever keys are used. Each Url is generated against the
            // current request for an action on DashboardGraph in the Admin area. The rover-types
            // label puts Application.ConnectedTopRoverTypesCount into the resource string's format
            // placeholder.
            var panels = new Dictionary<string, DashboardPanel>
            {
                {
                    "numberOfUsersByStatus", new DashboardPanel
                    {
                        Url     = Url.Action("NumberOfUsersByStatus", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_DASHBOARD_USER_STATUS_TITLE"),
                    }
                },

                {
                    "evolutionOfUserRegistration", new DashboardPanel
                    {
                        Url     = Url.Action("EvolutionOfUserRegistrationChart", "DashboardGraph", new { area = "Admin"}),
                        Label   = Lang.Raw("IDS_DASHBOARD_USER_REGISTRATION_STATUS_TITLE"),
                    }
                },

                {
                    "evolutionOfSubscriptionActivation", new DashboardPanel
                    {
                        Url     = Url.Action("EvolutionOfSubscriptionActivationChart", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_DASHBOARD_SUBSCRIPTION_REGISTRATION_STATUS_TITLE"),
                    }
                },

                {
                    "roverUserAuthentication", new DashboardPanel
                    {
                        Url     = Url.Action("RoverUserAuthentication", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_MENU_ITEM_ROVER_USER_AUTHENTICATION"),
                    }
                },

                {
                    "subscriptionsByStatus", new DashboardPanel
                    {
                        Url     = Url.Action("SubscriptionsByStatus", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_DASHBOARD_SUBSCRIPTIONS_BY_STATUS"),
                    }
                },

                {
                    "activeUserSubscriptions", new DashboardPanel
                    {
                        Url     = Url.Action("ActiveUserSubscriptionCounts", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_DASHBOARD_USER_SUBSCRIPTIONS_COUNT_TITLE"),
                    }
                },

                {
                    "smartphoneDevices", new DashboardPanel
                    {
                        Url     = Url.Action("ConnectedPhoneTypesCount", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_DASHBOARD_CONNECTED_SMARTPHONE_DEVICES_TITLE"),
                    }
                },

                {
                    "ConnectedRoverTypesCount", new DashboardPanel
                    {
                        Url     = Url.Action("ConnectedRoverTypesCount", "DashboardGraph", new { area = "Admin" }),
                        Label   = string.Format(Lang.Raw("IDS_DASHBOARD_CONNECTED_ROVER_TYPES_COUNT_CHART_TITLE"), Application.ConnectedTopRoverTypesCount),
                    }
                },

                {
                    "MostlySubscribedArticles", new DashboardPanel
                    {
                        Url     = Url.Action("MostlySubscribedArticles", "DashboardGraph", new { area = "Admin" }),
                        Label   = Lang.Raw("IDS_DASHBOARD_MOSTLY_SUBSCRIBED_ARTICLES_COUNT_CHART_TITLE"),
                    }
                },

                {
                    "kpiCommercialChurnRate", new DashboardPanel
                    {
                        Url   = Url.Action("GetKpiChurnRate", "DashboardGraph", new { area = "Admin" }),
                        Label = Lang.Raw("IDS_DASHBOARD_KPI_CHURN_RATE_TITLE")
                    }
                },

                {
                    "kpiCommercialRetentionRate", new DashboardPanel
                    {
                        Url   = Url.Action("GetKpiRetentionRate", "DashboardGraph", new { area = "Admin" }),
                        Label = Lang.Raw("IDS_DASHBOARD_KPI_RETENTION_RATE_TITLE")
                    }
                },

                {
                    "kpiNewCustomers", new DashboardPanel
                    {
                        Url   = Url.Action("GetNoOfNewCustomers", "DashboardGraph", new { area = "Admin" }),
                        Label = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_TITLE")
                    }
                }
            };

            // Without the SmartNet licence the smartphone panel is dropped, leaving 11 of the 12
            // panels; Remove returns false rather than throwing if the key were absent.
            if (!Application.IsSmartNetLicense)
                panels.Remove("smartphoneDevices");

            // A new dictionary is built on every call, so removing an entry for one request never
            // affects another.
            return panels;
        }

        #endregion
    }
}
