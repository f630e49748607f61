/*
 * Supplies the admin dashboard's charts as JSON. Each POST action asks ApiRepository for aggregate
 * counts using the current SessionToken. It then shapes them into a chart view model with
 * localized text from Lang and a lower-cased ChartType name. Pie and doughnut actions copy the
 * counts in dictionary order into Data, then walk the keys in that same order to append a matching
 * colour, label, tooltip and legend link, so the parallel lists line up index by index. Bar
 * actions pass keys and values straight through as labels and one data series, and the three KPI
 * actions share GetKpiData, which turns a configured month count into a date range.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Configurations;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Membership in any one of the three listed roles is enough to reach every action here; the
    /// framework splits the list on commas and trims the spaces.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    public sealed class DashboardGraphController : SbcAdminControllerBase
    {
        /// <summary>
        /// Pie of user counts per numeric status code; codes 1, 2 and 3 get the active, pending and
        /// suspended styling, in whatever order the service returns them.
        /// </summary>
        [HttpPost]
        public JsonResult NumberOfUsersByStatus()
        {
            // The result maps each status code to its user count for the session identified by
            // SessionToken.
            var numberOfUserByStatus = ApiRepository.GetUsersCountbyStatus(SessionToken);
            // Data and TotalCount take every returned value, so a status code with no case below
            // still counts toward the total and has a data slot but receives no colour, label,
            // tooltip or link. The loop adds to Colors, Labels, Tooltips and LegendUrls without
            // creating them, so PieChartViewModel must supply them already constructed.
            var viewModel = new PieChartViewModel
            {
                Data = numberOfUserByStatus.Values.ToList(),
                Title = Lang.Raw("IDS_DASHBOARD_USER_STATUS_TITLE"),
                Type = ChartType.Pie.ToString().ToLower(),
                TotalCount = numberOfUserByStatus.Values.Sum()
            };

            // Keys are read in the same order Values was read above, as holds for the standard
            // dictionary types; that shared order is what ties the i-th colour and label to the
            // i-th data value.
            foreach (var item in numberOfUserByStatus.Keys)
            {
                switch (item)
                {
                    case 1:
                        viewModel.Colors.Add("#99cc66");
                        viewModel.Labels.Add(Lang.Raw("IDS_USER_STATUS_ACTIVE"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_ACTIVE_USER_PIE_SLICE_TOOLTIP"));
                        // The legend link filters the user list by the localized label text rather
                        // than the numeric code, so the target action receives the word in the
                        // current UI language.
                        viewModel.LegendUrls.Add(Url.Action("Index", "IndividualUsers", new { status = Lang.Raw("IDS_USER_STATUS_ACTIVE") }));
                        break;

                    case 2:
                        viewModel.Colors.Add("#fec846");
                        viewModel.Labels.Add(Lang.Raw("IDS_USER_STATUS_PENDING"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_PENDING_USER_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "IndividualUsers", new { status = Lang.Raw("IDS_USER_STATUS_PENDING") }));
                        break;

                    case 3:
                        viewModel.Colors.Add("#e14f51");
                        viewModel.Labels.Add(Lang.Raw("IDS_USER_STATUS_SUSPENDED"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_SUSPENDED_USER_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "IndividualUsers", new { status = Lang.Raw("IDS_USER_STATUS_SUSPENDED") }));
                        break;
                }
            }
            return Json(viewModel);
        }

        /// <summary>
        /// Pie of connected smartphone counts keyed by numeric device type; only keys 3 and 2 are
        /// styled, and the order of the cases has no effect because slice order follows the
        /// returned keys.
        /// </summary>
        [HttpPost]
        public JsonResult ConnectedPhoneTypesCount()
        {
            var numberOfPhoneTypes = ApiRepository.GetConnectedPhoneTypesCount(SessionToken);
            var viewModel = new PieChartViewModel
            {
                Data = numberOfPhoneTypes.Values.ToList(),
                Title = Lang.Raw("IDS_DASHBOARD_CONNECTED_SMARTPHONE_DEVICES_TITLE"),
                Type = ChartType.Pie.ToString().ToLower(),
                TotalCount = numberOfPhoneTypes.Values.Sum()
            };

            foreach (var item in numberOfPhoneTypes.Keys)
            {
                switch (item)
                {
                    case 3:
                        viewModel.Colors.Add("#88A8D8");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_ANDROID_DEVICES_LEGEND_ANDROID_TITLE"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_ANDROID_DEVICES_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "Devices", new { type = Lang.Raw("IDS_DASHBOARD_ANDROID_DEVICES_LEGEND_ANDROID_TITLE") }));
                        break;

                    case 2:
                        viewModel.Colors.Add("#A0A0A0");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_IOS_DEVICES_LEGEND_iOS_TITLE"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_IOS_DEVICES_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "Devices", new { type = Lang.Raw("IDS_DASHBOARD_IOS_DEVICES_LEGEND_iOS_TITLE") }));
                        break;
                }
            }
            return Json(viewModel);
        }

        /// <summary>
        /// Pie of subscriptions per status, keyed by status name strings instead of numeric codes.
        /// </summary>
        [HttpPost]
        public JsonResult SubscriptionsByStatus()
        {
            var subscriptionsByStatus = ApiRepository.GetSubscriptionsCountByStatus(SessionToken);
            var viewModel = new PieChartViewModel
            {
                Data = subscriptionsByStatus.Values.ToList(),
                Title = Lang.Raw("IDS_DASHBOARD_SUBSCRIPTIONS_BY_STATUS"),
                Type = ChartType.Pie.ToString().ToLower(),
                TotalCount = subscriptionsByStatus.Values.Sum()
            };

            foreach (var item in subscriptionsByStatus.Keys)
            {
                // The string switch is an exact, case-sensitive match, so a key such as "active"
                // in lower case falls through with no styling while its count still sits in Data.
                switch (item)
                {
                    case "Active":
                        viewModel.Colors.Add("#91ADCF");
                        viewModel.Labels.Add(Lang.Raw("IDS_SUBSCRIPTION_STATUS_ACTIVE"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_SUBSCRIPTION_ACTIVE_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "Subscriptions", new { status = Lang.Raw("IDS_SUBSCRIPTION_STATUS_ACTIVE") }));
                        break;

                    case "Expired":
                        viewModel.Colors.Add("#3B6191");
                        viewModel.Labels.Add(Lang.Raw("IDS_SUBSCRIPTION_STATUS_EXPIRED"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_SUBSCRIPTION_EXPIRED_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "Subscriptions", new { status = Lang.Raw("IDS_SUBSCRIPTION_STATUS_EXPIRED") }));
                        break;

                    case "Exceeded":
                        viewModel.Colors.Add("#1D3B5F");
                        viewModel.Labels.Add(Lang.Raw("IDS_SUBSCRIPTION_STATUS_EXCEEDED"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_SUBSCRIPTION_EXCEEDED_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "Subscriptions", new { status = Lang.Raw("IDS_SUBSCRIPTION_STATUS_EXCEEDED") }));
                        break;

                    case "Pending":
                        viewModel.Colors.Add("#D4DEEA");
                        viewModel.Labels.Add(Lang.Raw("IDS_SUBSCRIPTION_STATUS_PENDING"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_SUBSCRIPTION_PENDING_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "Subscriptions", new { status = Lang.Raw("IDS_SUBSCRIPTION_STATUS_PENDING") }));
                        break;
                }
            }
            return Json(viewModel);
        }

        /// <summary>
        /// Pie of rover user credentials grouped by authentication method; each legend link targets
        /// the Credentials action with the localized method label as the type filter.
        /// </summary>
        [HttpPost]
        public JsonResult RoverUserAuthentication()
        {
            var roverUserAuthenticationsByType = ApiRepository.GetRoverUserAuthenticationCounts(SessionToken);
            var viewModel = new PieChartViewModel
            {
                Data = roverUserAuthenticationsByType.Values.ToList(),
                Title = Lang.Raw("IDS_MENU_ITEM_ROVER_USER_AUTHENTICATION"),
                Type = ChartType.Pie.ToString().ToLower(),
                TotalCount = roverUserAuthenticationsByType.Values.Sum()
            };

            foreach (var item in roverUserAuthenticationsByType.Keys)
            {
                switch (item)
                {
                    case "Ntrip":
                        viewModel.Colors.Add("#91ADCF");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_NTRIP_LABEL"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_NTRIP_AUTHENTICATION_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Credentials", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_NTRIP_LABEL") }));
                        break;

                    case "GPUID":
                        viewModel.Colors.Add("#3B6191");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_GPUID_LABEL"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_GPUID_AUTHENTICATION_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Credentials", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_GPUID_LABEL") }));
                        break;

                    case "Dial_In":
                        viewModel.Colors.Add("#1D3B5F");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_DAIL_IN_LABEL"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_DAIL_IN_AUTHENTICATION_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Credentials", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_DAIL_IN_LABEL") }));
                        break;

                    case "IP_Address":
                        viewModel.Colors.Add("#D4DEEA");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_IP_ADDRESS_LABEL"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_IP_ADDRESS_AUTHENTICATION_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Credentials", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_ROVER_USER_AUTHENTICATION_IP_ADDRESS_LABEL") }));
                        break;
                }
            }
            return Json(viewModel);
        }

        /// <summary>
        /// Same key-to-style mapping as the pies above, but drawn as a doughnut that splits users
        /// into those with active, inactive or no subscriptions.
        /// </summary>
        [HttpPost]
        public JsonResult ActiveUserSubscriptionCounts()
        {
            var activeUserSubscriptionsByType = ApiRepository.GetUserSubscriptionCountsAggregate(SessionToken);
            var viewModel = new PieChartViewModel
            {
                Data = activeUserSubscriptionsByType.Values.ToList(),
                Title = Lang.Raw("IDS_DASHBOARD_USER_SUBSCRIPTIONS_COUNT_TITLE"),
                Type = ChartType.Doughnut.ToString().ToLower(),
                TotalCount = activeUserSubscriptionsByType.Values.Sum()
            };

            foreach (var item in activeUserSubscriptionsByType.Keys)
            {
                switch (item)
                {
                    case "Users_With_Active_Subscriptions":
                        viewModel.Colors.Add("#91ADCF");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_SUBSCRIBERS"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_SUBSCRIBERS_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_SUBSCRIBERS") }));
                        break;

                    case "Users_With_Inactive_Subscriptions":
                        viewModel.Colors.Add("#3B6191");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_USER_SUBSCRIPTIONS_EXPIRED_OR_PENDING"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_USER_SUBSCRIPTIONS_EXPIRED_OR_PENDING_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_USER_SUBSCRIPTIONS_EXPIRED_OR_PENDING") }));
                        break;

                    case "Users_With_No_Subscriptions":
                        viewModel.Colors.Add("#1D3B5F");
                        viewModel.Labels.Add(Lang.Raw("IDS_DASHBOARD_WITHOUT_SUBSCRIPTIONS"));
                        viewModel.Tooltips.Add(Lang.Raw("IDS_DASHBOARD_WITHOUT_SUBSCRIPTIONS_PIE_SLICE_TOOLTIP"));
                        viewModel.LegendUrls.Add(Url.Action("Index", "IndividualUsers", new { type = Lang.Raw("IDS_DASHBOARD_WITHOUT_SUBSCRIPTIONS") }));
                        break;
                }
            }
            return Json(viewModel);
        }

        /// <summary>
        /// Bar chart of user registrations per period over the span set in
        /// Application.EvolutionOfRegistrationsPerMonths.
        /// </summary>
        [HttpPost]
        public JsonResult EvolutionOfUserRegistrationChart()
        {
            // The returned keys become the x-axis labels unchanged and the values form the single
            // data series, so label i and bar i come from the same entry.
            var evolutionOfUserRegistration = ApiRepository.GetUsersRegistrationCountFromMonths(Application.EvolutionOfRegistrationsPerMonths, SessionToken);
            var viewModel = new ChartViewModel<int>
            {
                Labels = evolutionOfUserRegistration.Keys.ToList(),
                ChartDataSet = new ChartDataSet<int>
                {
                    Label = Lang.Raw("IDS_DASHBOARD_REGISTERED_USERS_LABEL"),
                    BackgroundColor = "#90A8C8",
                    Data = evolutionOfUserRegistration.Values.ToList()
                },
                Title = Lang.Raw("IDS_DASHBOARD_USER_REGISTRATION_STATUS_TITLE"),
                Type = ChartType.Bar.ToString().ToLower(),
                XAxesLabel = Lang.Raw("IDS_DASHBOARD_REGISTERED_USERS_XAXIS_TITLE"),
                YAxesLabel = Lang.Raw("IDS_DASHBOARD_REGISTERED_USERS_YAXIS_TITLE"),
                TotalCount = evolutionOfUserRegistration.Values.Sum()
            };
            return Json(viewModel);
        }

        /// <summary>
        /// Same bar layout as the registration chart, here for subscription activations; unlike the
        /// other actions it handles one service fault itself.
        /// </summary>
        [HttpPost]
        public JsonResult EvolutionOfSubscriptionActivationChart()
        {
            try
            {
                var evolutionOfSubscriptionActivation = ApiRepository.GetSubscriptionActivationsCountFromMonths(SessionToken);
                var viewModel = new ChartViewModel<int>
                {
                    Labels = evolutionOfSubscriptionActivation.Keys.ToList(),
                    ChartDataSet = new ChartDataSet<int>
                    {
                        Label = Lang.Raw("IDS_DASHBOARD_REGISTERED_SUBSCRIPTION_LABEL"),
                        BackgroundColor = "#90A8C8",
                        Data = evolutionOfSubscriptionActivation.Values.ToList()
                    },
                    Title = Lang.Raw("IDS_DASHBOARD_SUBSCRIPTION_REGISTRATION_STATUS_TITLE"),
                    Type = ChartType.Bar.ToString().ToLower(),
                    XAxesLabel = Lang.Raw("IDS_DASHBOARD_REGISTERED_USERS_XAXIS_TITLE"),
                    YAxesLabel = Lang.Raw("IDS_DASHBOARD_REGISTERED_SUBSCRIPTION_YAXIS_TITLE"),
                    TotalCount = evolutionOfSubscriptionActivation.Values.Sum()
                };
                return Json(viewModel);
            }
            catch (Core.SbcFaultException ex)
            {
                // A fault whose Reason equals sbc_log_closed, ignoring case, yields an object with
                // only an info message instead of a chart, so the client script must check for
                // that shape before drawing.
                if (ex.Reason.Equals("sbc_log_closed", StringComparison.OrdinalIgnoreCase))
                {
                    return Json(new { info = Lang.Raw("IDS_DASHBOARD_NO_LOG_DATABASE") });
                }

                // Any other fault is rethrown with its original stack trace and left to the
                // framework's error handling.
                throw;
            }
        }

        /// <summary>
        /// Horizontal bar of the top connected rover types; Application.ConnectedTopRoverTypesCount
        /// is sent to the service as the limit and is also inserted into the title through
        /// string.Format, so the title resource needs a {0} placeholder.
        /// </summary>
        [HttpPost]
        public JsonResult ConnectedRoverTypesCount()
        {
            var connectedRoverTypesCount = ApiRepository.GetConnectedRoverTypesCount(SessionToken, Application.ConnectedTopRoverTypesCount);
            var viewModel = new ChartViewModel<int>
            {
                Labels = connectedRoverTypesCount.Keys.ToList(),
                ChartDataSet = new ChartDataSet<int>
                {
                    Label = Lang.Raw("IDS_DASHBOARD_CONNECTED_ROVER_TYPES_COUNT_LEGAND_LABEL"),
                    BackgroundColor = "#90A8C8",
                    Data = connectedRoverTypesCount.Values.ToList()
                },
                Title = string.Format(Lang.Raw("IDS_DASHBOARD_CONNECTED_ROVER_TYPES_COUNT_CHART_TITLE"), Application.ConnectedTopRoverTypesCount),
                Type = ChartType.HorizontalBar.ToString().ToLower(),
                TotalCount = connectedRoverTypesCount.Values.Sum()
            };
            return Json(viewModel);
        }

        /// <summary>
        /// Horizontal bar of the most subscribed articles, where each tuple holds the article label
        /// in Item1 and its count in Item2.
        /// </summary>
        [HttpPost]
        public JsonResult MostlySubscribedArticles()
        {
            // ToArray materializes the result once, because it is enumerated four times below for
            // labels, links, data and tooltips, and those four lists must come from the same items
            // in the same order.
            var MostlySubscribedArticlesCount = ApiRepository.GetTopMostlySubscribedArticles(SessionToken, Application.MostlySubscribedArticlesCount).ToArray();
            // No TotalCount is set here, so it keeps the default from ChartViewModel; each legend
            // link filters the subscription list by passing the article label as status.
            var viewModel = new ChartViewModel<int>
            {
                Labels = MostlySubscribedArticlesCount.Select(x => x.Item1).ToList(),
                LegendUrls = MostlySubscribedArticlesCount.Select(x => Url.Action("Index", "Subscriptions", new { status = x.Item1 })).ToList(),
                ChartDataSet = new ChartDataSet<int>
                {
                    Label = Lang.Raw("IDS_DASHBOARD_MOSTLY_SUBSCRIBED_ARTICLES_COUNT_CHART_LEGEND"),
                    BackgroundColor = "#90A8C8",
                    Data = MostlySubscribedArticlesCount.Select(x => x.Item2).ToList()
                },
                Title = Lang.Raw("IDS_DASHBOARD_MOSTLY_SUBSCRIBED_ARTICLES_COUNT_CHART_TITLE"),
                Type = ChartType.HorizontalBar.ToString().ToLower(),
                Tooltips = MostlySubscribedArticlesCount.Select(x => string.Format(Lang.Raw("IDS_DASHBOARD_MOSTLY_SUBSCRIBED_ARTICLES_TOOLTIP"), x.Item1)).ToList()
            };
            return Json(viewModel);
        }


        /// <summary>
        /// Bar chart of monthly churn as a percentage over the span set by
        /// Application.KpiChurnRatePerMonths.
        /// </summary>
        [HttpPost]
        public JsonResult GetKpiChurnRate()
        {
            var NoOfMonths = Application.KpiChurnRatePerMonths;
            KpiCollection kpis = GetKpiData(NoOfMonths);

            // Labels are the month keys formatted MM/yyyy with the invariant culture, so month 3
            // always reads 03 followed by the four-digit year whatever the request culture. Each
            // rate is a fraction: null becomes 0, anything below 0.0001 (negatives included) shows
            // as 0, and the rest is multiplied by 100 and rounded to one decimal, so 0.04567
            // becomes 4.6.
            var viewModel = new ChartViewModel<double>
            {
                Labels = kpis.ChurnRate.Keys.Select(x => x.ToString("MM/yyyy", CultureInfo.InvariantCulture)).ToList(),
                ChartDataSet = new ChartDataSet<double>
                {
                    Label = Lang.Raw("IDS_DASHBOARD_KPI_CHURN_RATE_LABEL"),
                    BackgroundColor = "#90A8C8",
                    Data = kpis.ChurnRate.Values.Select(x => x.GetValueOrDefault() < 0.0001 ? 0.0 : Math.Round(x.GetValueOrDefault() * 100, 1)).ToList()
                },
                Title = Lang.Raw("IDS_DASHBOARD_KPI_CHURN_RATE_TITLE"),
                Type = ChartType.Bar.ToString().ToLower(),
                XAxesLabel = Lang.Raw("IDS_DASHBOARD_KPI_CHURN_RATE_XAXIS_TITLE"),
                YAxesLabel = Lang.Raw("IDS_DASHBOARD_KPI_CHURN_RATE_YAXIS_TITLE"),
            };
            return Json(viewModel);
        }

        /// <summary>
        /// Retention counterpart of GetKpiChurnRate, with the same label format and the same
        /// small-value cut-off, applied to RetentionRate over
        /// Application.KpiRetentionRatePerMonths.
        /// </summary>
        [HttpPost]
        public JsonResult GetKpiRetentionRate()
        {
            var NoOfMonths = Application.KpiRetentionRatePerMonths;
            KpiCollection kpis = GetKpiData(NoOfMonths);

            var viewModel = new ChartViewModel<double>
            {
                Labels = kpis.RetentionRate.Keys.Select(x => x.ToString("MM/yyyy", CultureInfo.InvariantCulture)).ToList(),
                ChartDataSet = new ChartDataSet<double>
                {
                    Label = Lang.Raw("IDS_DASHBOARD_KPI_RETENTION_RATE_LABEL"),
                    BackgroundColor = "#90A8C8",
                    Data = kpis.RetentionRate.Values.Select(x => x.GetValueOrDefault() < 0.0001 ? 0.0 : Math.Round(x.GetValueOrDefault() * 100, 1)).ToList()
                },
                Title = Lang.Raw("IDS_DASHBOARD_KPI_RETENTION_RATE_TITLE"),
                Type = ChartType.Bar.ToString().ToLower(),
                XAxesLabel = Lang.Raw("IDS_DASHBOARD_KPI_RETENTION_RATE_XAXIS_TITLE"),
                YAxesLabel = Lang.Raw("IDS_DASHBOARD_KPI_RETENTION_RATE_YAXIS_TITLE"),
            };
            return Json(viewModel);
        }

        /// <summary>
        /// Grouped bar chart with up to two series, absolute new subscriptions and their percentage
        /// share, drawn against two separate y-axis titles.
        /// </summary>
        [HttpPost]
        public JsonResult GetNoOfNewCustomers()
        {
            var NoOfMonths = Application.KpiNoOfNewCustomersMonths;
            KpiCollection kpis = GetKpiData(NoOfMonths);

            // ChartDataSet starts as an empty list; if neither series has any value, the client
            // receives no datasets and Labels and Labels2 stay unset.
            var viewModel = new GroupedBarChartViewModel
            {
                Type = ChartType.GroupedBar.ToString().ToLower(),
                Title = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_TITLE"),
                ChartDataSet = new List<ChartDataSet<double>>(),
                XAxesLabel = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_XAXIS_TITLE"),
                YAxesLabel1 = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_YAXIS_TITLE"),
                YAxesLabel2 = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_Y2AXIS_TITLE")
            };

            // A series is added only when at least one month has a value; within an added series,
            // months with no value are sent as 0.
            if (kpis.NewSubscriptionsA.Values.Any(x => x.HasValue))
            {
                viewModel.Labels = kpis.NewSubscriptionsA.Keys.Select(x => x.ToString("MM/yyyy", CultureInfo.InvariantCulture)).ToList();
                viewModel.ChartDataSet.Add(
                    new ChartDataSet<double>
                    {
                        Label = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_ABS_LABEL"),
                        BackgroundColor = "#90A8C8",
                        Data = kpis.NewSubscriptionsA.Values.Select(x => (double)(x ?? 0)).ToList()
                    });
            }

            // The percentage series keeps its own labels in Labels2 and is scaled by 100 without
            // rounding, so 0.125 becomes 12.5; a null stays null through the lifted multiplication
            // and then becomes 0.0.
            if (kpis.NewSubscriptionsP.Values.Any(x => x.HasValue))
            {
                viewModel.Labels2 = kpis.NewSubscriptionsP.Keys.Select(x => x.ToString("MM/yyyy", CultureInfo.InvariantCulture)).ToList();
                viewModel.ChartDataSet.Add(
                    new ChartDataSet<double>
                    {
                        Label = Lang.Raw("IDS_DASHBOARD_KPI_NEWCUSTOMERS_PERCENT_LABEL"),
                        BackgroundColor = "#E14F51",
                        Data = kpis.NewSubscriptionsP.Values.Select(x => (x * 100) ?? 0.0).ToList()
                    });
            }

            return Json(viewModel);
        }

        /// <summary>
        /// Builds the KPI date range and fetches every KPI series in one call; each caller then
        /// reads only the series it charts.
        /// </summary>
        private KpiCollection GetKpiData(int noOfMonths)
        {
            // Start is the first day of the month that lies noOfMonths away from today. A setting
            // of -6 read in month 8 starts at the first day of month 2, while a positive setting
            // would place the start in the future.
            var startDay = (new DateTime(DateTime.Today.AddMonths(noOfMonths).Year, DateTime.Today.AddMonths(noOfMonths).Month, 1));
            // End is the last day of the current month at midnight; DaysInMonth supplies the day,
            // so February and 30-day months come out right.
            var endDay = (new DateTime(DateTime.Now.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month)));

            return ApiRepository.GetKpis(SessionToken, startDay, endDay);
        }
    }
}
