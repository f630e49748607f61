/*
 * Serves the admin connection-report page and answers its AJAX posts with JSON: the subscription
 * grid, aggregate totals, RTK KPI percentages, distinct values for search filters, paged
 * connection rows, and a chunked connection stream for spreadsheet export. Each long-running
 * backend call is tagged with a new Guid, and the request's CancellationToken is registered to
 * cancel that backend operation when the client aborts. A cancellation fault becomes an empty or
 * "cancellation detected" reply, while other exceptions are logged and returned as an error.
 * Streaming needs three calls in order: ConnectionsStreamBegin starts a backend session and
 * computes totals and KPIs alongside it and returns a sessionId, ConnectionsStreamGetChunk is then
 * polled with that id until isCompleted, and ConnectionsStreamCancel ends the session early. The
 * static helpers take the controller as a parameter, so they depend only on SbcControllerBase
 * members (Lang, Session, ApiRepository, SessionToken).
 */
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using ReportAggregateInput = Alrinor.Spider.BusinessCenter.WCFInterfaces.ReportAggregateInput;
using ReportAggregateInputLine = Alrinor.Spider.BusinessCenter.WCFInterfaces.ReportAggregateInputLine;
using Connection = Alrinor.Spider.BusinessCenter.WCFInterfaces.Connection;
using ConnectionsChunkResult = Alrinor.Spider.BusinessCenter.WCFInterfaces.ConnectionsChunkResult;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// A caller needs at least one of these five roles; some actions below add a narrower role list
    /// or a runtime privilege check on top of this.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
    public sealed class ReportsController : SbcAdminControllerBase
    {
        /// <summary>
        /// One static logger for the class, written to only from the failure branches.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Renders the report page; the view model is built from the session's privileges, the
        /// application's map last-update time and the current user's saved maps.
        /// </summary>
        public ActionResult ConnectionReport()
        {
            var application = Application;

            // The menu check runs before any session or repository access, so an unauthorized
            // caller gets 401 without triggering backend calls.
            if (!application.CanSeeLoggingServerMenus()) return Unauthorized();

            var userPrivileges = Session.UserPrivileges;
            // The view receives the privileges both through ViewBag.UserRole and through the model
            // constructor.
            ViewBag.UserRole = userPrivileges;

            var model = new ConnectionReportViewModel(userPrivileges)
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate,
            };

            model.LoadMapSettingsFromConfiguration(ApiRepository.GetUserMaps(CurrentUserId, SessionToken));

            return View(model);
        }

        [HttpPost]
        public JsonResult ListSubscriptions(DataTableParameters parameters)
        {
            // A userId of 0 is treated as no user filter and is not added to ExtraBag.
            int userId = parameters.GetInt32("userId");
            // Maps the grid's column name to the backend's sort path; every other SortBy value is
            // passed through unchanged.
            switch (parameters.SortBy)
            {
                case nameof(SubscriptionOverviewViewModel.DistributionChannelName):
                    parameters.SortBy = "DistributionChannel.Name";
                    break;
            }

            var wcfQueryDetails = parameters.ToQueryDetails();

            // The user filter travels in ExtraBag beside the paging, sorting and search details
            // taken from the grid parameters.
            if (userId != 0) wcfQueryDetails.ExtraBag["userId"] = userId;

            // The count and the page are two separate backend calls with the same query details;
            // recordsFiltered comes from the count.
            var totalCount = ApiRepository.GetSubscriptionsCountForConnectionReport(SessionToken, wcfQueryDetails);
            var result = ApiRepository.GetSubscriptionsForConnectionReport(SessionToken, wcfQueryDetails);
            // Running row number for the grid: with SkipSize 20 the first row shows 21, with
            // SkipSize 0 it shows 1.
            var sNo = 1;
            if (wcfQueryDetails.SkipSize > 0)
            {
                sNo = wcfQueryDetails.SkipSize + 1;
            }

            // Select is lazy, so the projection runs when the JSON result is serialized; a null
            // DealerName becomes an empty string.
            var model = result.Select((r, index) => new SubscriptionOverviewViewModel
            {
                SNo = sNo + index,
                Status = (int)r.Status,
                UserId = r.UserId,
                SubscriptionId = r.SubscriptionId,
                ArticleNumber = r.ArticleNumber,
                PackageName = r.ServicePackageName,
                PackageId = r.ServicePackageId,
                UserName = r.UserName,
                LastName = r.LastName,
                FirstName = r.FirstName,
                DistributionChannelName = r.DistributionChannelName,
                Company = r.CompanyName,
                DealerName = r.DealerName ?? string.Empty
            });
            return Json(new { result = "OK", data = model, recordsFiltered = totalCount });
        }

        [HttpPost]
        public ActionResult GenerateGeneralConnectionLogReportMain([FromBody] GenerateGeneralConnectionLogReportViewModel model, CancellationToken cancellationToken)
        {
            // The Guid links this request to its backend work: when the client disconnects, the
            // token fires and the callback asks the backend to cancel that operation, which then
            // surfaces here as a cancellation fault.
            var cancellationOperationId = Guid.NewGuid();
            cancellationToken.Register(() => { ApiRepository.CancelBackgroundOperation(SessionToken, cancellationOperationId); });

            var input = new ReportAggregateInput
            {
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                Lines = model.Lines,
                UserId = model.UserId,
                CancellationOperationId = cancellationOperationId
            };

            GetDetailedConnectionLogReportMainResponse result;
            try
            {
                result = ApiRepository.GetGeneralConnectionLogReportMain(input, SessionToken);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsBackgroundOperationCancelled(ex))
            {
                // The client has already gone, so nothing is written back.
                return new EmptyResult();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not create aggregated connection report");
                // Any other failure is logged and returned as HTTP 500 carrying the exception
                // message.
                return StatusCode(500, ex.Message);
            }

            // Without a UserId the report covers all users, which adds the user and company counts
            // to the summary.
            bool forAllUsers = !model.UserId.HasValue;

            var queryResult = GenerateGeneralConnectionLogQueryResult(this, result, forAllUsers);

            return Json(new
            {
                queryResult
            });
        }

        /// <summary>
        /// This attribute applies in addition to the class-level one, so only MasterAdmin or
        /// Operator reach this action.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = nameof(WCFInterfaces.UserPrivileges.MasterAdmin) + ", " + nameof(WCFInterfaces.UserPrivileges.Operator))]
        public ActionResult GenerateGeneralConnectionLogReportKpi([FromBody] GenerateGeneralConnectionLogReportViewModel model, CancellationToken cancellationToken)
        {
            // Beyond the role, the user's privileges must grant RTK KPI access, otherwise 401 is
            // returned before any backend call.
            if (!Session.UserPrivileges.ToCoreModel().HasAccessToRtkKpis())
            {
                return Unauthorized();
            }

            var cancellationOperationId = Guid.NewGuid();
            cancellationToken.Register(() => { ApiRepository.CancelBackgroundOperation(SessionToken, cancellationOperationId); });

            var input = new ReportAggregateInput
            {
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                Lines = model.Lines,
                UserId = model.UserId,
                CancellationOperationId = cancellationOperationId
            };

            GetDetailedConnectionLogReportKpisResponse reportKpisResult;
            try
            {
                reportKpisResult = ApiRepository.GetGeneralConnectionLogReportKpis(input, SessionToken);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsBackgroundOperationCancelled(ex))
            {
                return new EmptyResult();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not create aggregated connection report");
                return StatusCode(500, ex.Message);
            }

            // Passing false leaves out the time-to-first-data item, so the page gets three KPI
            // entries.
            var queryResult = GenerateGeneralConnectionLogKpis(this, reportKpisResult, false);

            return Json(new
            {
                queryResult
            });
        }

        /// <summary>
        /// Returns the distinct subscription ids, company names, user names, credential names and
        /// NTRIP user agents for the chosen period and lines; if the backend returns no
        /// ConnectionSearchEntry, each of these fields is null.
        /// </summary>
        [HttpPost]
        public JsonResult GetConnectionSearchEntries([FromBody] ConnectionLogSearchViewModel model, CancellationToken cancellationToken)
        {
            var cancellationOperationId = Guid.NewGuid();
            cancellationToken.Register(() => { ApiRepository.CancelBackgroundOperation(SessionToken, cancellationOperationId); });

            try
            {
                var input = new ReportAggregateInput
                {
                    StartDate = model.DateFrom,
                    EndDate = model.DateTo,
                    Lines = model.Lines,
                    UserId = model.UserId,
                    CancellationOperationId = cancellationOperationId
                };

                var result = ApiRepository.GetConnectionSearchEntries(SessionToken, input);

                return Json(new
                {
                    result = "OK",
                    sbcSubscriptionIdsDistinct = result.ConnectionSearchEntry?.SbcSubscriptionIdsDistinct,
                    companyNamesDistinct = result.ConnectionSearchEntry?.CompanyNamesDistinct,
                    sbcUserNamesDistinct = result.ConnectionSearchEntry?.SbcUserNamesDistinct,
                    sbcCredentialNamesDistinct = result.ConnectionSearchEntry?.SbcCredentialNamesDistinct,
                    ntripUserAgentsDistinct = result.ConnectionSearchEntry?.NtripUserAgentsDistinct,
                    isError = false
                });
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsBackgroundOperationCancelled(ex))
            {
                // Failures are reported in the JSON body through isError, not through the HTTP
                // status code.
                return Json(new { result = "cancellation detected", isError = true });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not create connection report");
                // The generic failure reply keeps result "OK" but sets isError true with an empty
                // resultItems list, so the client has to test isError.
                return Json(new { result = "OK", resultItems = new List<EmptyResult>(), isError = true });
            }
        }

        [HttpPost]
        public JsonResult ListConnections(DataTableParameters parameters, CancellationToken cancellationToken)
        {
            // Every filter arrives as an extra DataTables parameter; lines is a JSON array string,
            // and userId is optional.
            var linesParameter = parameters.GetString("lines");
            var searchCriteria = parameters.GetString("searchCriteria");
            var syntaxSearchCriteria = parameters.GetString("syntaxSearchCriteria");
            var dateFrom = parameters.GetDateTimeOffset("dateFrom");
            var dateTo = parameters.GetDateTimeOffset("dateTo");
            var userId = parameters.GetOptionalInt32("userId");

            var cancellationOperationId = Guid.NewGuid();
            cancellationToken.Register(() => { ApiRepository.CancelBackgroundOperation(SessionToken, cancellationOperationId); });

            try
            {
                List<ReportAggregateInputLine> lines = null;
                // A missing or empty lines parameter leaves Lines null instead of deserializing an
                // empty list.
                if (!string.IsNullOrEmpty(linesParameter))
                {
                    lines = JsonConvert.DeserializeObject<List<ReportAggregateInputLine>>(linesParameter);
                }

                var wcfQueryDetails = parameters.ToQueryDetails();

                var input = new ReportAggregateInput
                {
                    StartDate = dateFrom,
                    EndDate = dateTo,
                    Lines = lines,
                    UserId = userId,
                    SearchCriteria = searchCriteria,
                    SyntaxFilterCriteria = syntaxSearchCriteria,
                    CancellationOperationId = cancellationOperationId
                };

                // The backend applies paging and sorting from wcfQueryDetails together with the
                // date, line, user, search and syntax filters.
                var result = ApiRepository.GetConnections(SessionToken, wcfQueryDetails, input);

                var sNo = 1;
                if (wcfQueryDetails.SkipSize > 0)
                {
                    sNo = wcfQueryDetails.SkipSize + 1;
                }

                // The localized placeholder for a missing rover type is looked up once and reused
                // for every row.
                var noRoverText = Lang.Raw("IDS_REPORTING_VIEW_NO_ROVER_INFO");

                // A null result returns success without data or recordsFiltered.
                if (result == null) return Json(new { result = "OK", isError = false });

                var model = result.Connections.Select((x, index) => Project(sNo + index, noRoverText, x));
                // A negative TotalCount is sent as 0, so the grid never receives a negative record
                // count.
                return Json(new { result = "OK", data = model, recordsFiltered = result.TotalCount > 0 ? result.TotalCount : 0, isError = false });
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsBackgroundOperationCancelled(ex))
            {
                return Json(new { result = "cancellation detected", isError = true });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not create connection report");
                return Json(new { result = "OK", resultItems = new List<EmptyResult>(), isError = true });
            }
        }

        /// <summary>
        /// Starts a streaming export; the single token registration cancels all three backend
        /// operations together.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ConnectionsStreamBegin(DataTableParameters parameters, CancellationToken cancellationToken)
        {
            var linesParameter = parameters.GetString("lines");
            var dateFrom = parameters.GetDateTimeOffset("dateFrom");
            var dateTo = parameters.GetDateTimeOffset("dateTo");
            var userId = parameters.GetOptionalInt32("userId");
            var searchCriteria = parameters.GetString("searchCriteria");

            var cancellationOperationIdAggregates = Guid.NewGuid();
            var cancellationOperationIdConnections = Guid.NewGuid();
            var cancellationOperationIdKpis = Guid.NewGuid();
            // The three Guids are created here and passed separately because the helper rejects a
            // model that already carries a CancellationOperationId.
            cancellationToken.Register(() => { ApiRepository.CancelBackgroundOperations(SessionToken, new[] { cancellationOperationIdAggregates, cancellationOperationIdKpis, cancellationOperationIdConnections }); });

            try
            {
                List<ReportAggregateInputLine> inputQueryLines = null;
                if (!string.IsNullOrEmpty(linesParameter))
                {
                    inputQueryLines = JsonConvert.DeserializeObject<List<ReportAggregateInputLine>>(linesParameter);
                }

                var reportAggregateInput = new ReportAggregateInput
                {
                    StartDate = dateFrom,
                    EndDate = dateTo,
                    Lines = inputQueryLines,
                    UserId = userId,
                    SearchCriteria = searchCriteria
                };

                // The helper empties SearchCriteria, so the value read above is not sent to the
                // backend.
                return await ProcessConnectionsStreamBeginAsync(this, reportAggregateInput, cancellationOperationIdAggregates, cancellationOperationIdKpis, cancellationOperationIdConnections);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsBackgroundOperationCancelled(ex))
            {
                return Json(new { result = "cancellation detected", isError = true });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not get result");
                // Other failures return a JSON error with the exception message and HTTP 200.
                return Json(new { error = ex.Message });
            }
        }

        /// <summary>
        /// Starts the connection stream, the aggregate report and the KPI report as three
        /// thread-pool tasks and awaits all of them; if any one throws, the awaited WhenAll
        /// rethrows to the caller. The passed model is changed in place.
        /// </summary>
        internal static async Task<JsonResult> ProcessConnectionsStreamBeginAsync(SbcControllerBase sbcController, ReportAggregateInput model, Guid cancellationOperationIdAggregates, Guid cancellationOperationIdKpis, Guid cancellationOperationIdConnections)
        {
            model.SearchCriteria = string.Empty;

            // Precondition: the caller must leave CancellationOperationId at its default, because
            // this method assigns it.
            if (model.CancellationOperationId != default(Guid))
            {
                throw new ArgumentException($"Dont set CancellationOperationId on the model");
            }

            // The stream uses the caller's model, so it carries the connections Guid, while the
            // two reports get new input objects carrying their own Guids.
            model.CancellationOperationId = cancellationOperationIdConnections;

            // The KPI query runs whether or not the user may see KPIs; this flag only decides
            // whether its result is returned.
            var allowKpi = sbcController.Session.UserPrivileges.ToCoreModel().HasAccessToRtkKpis();

            var taskConn = Task.Run(() => sbcController.ApiRepository.StreamingConnectionsBegin(sbcController.SessionToken, model));
            // Only dates, lines, user and credential are copied, so the report inputs carry no
            // search or syntax criteria.
            var taskMain = Task.Run(() => sbcController.ApiRepository.GetGeneralConnectionLogReportMain(new ReportAggregateInput
            {
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                Lines = model.Lines,
                UserId = model.UserId,
                CancellationOperationId = cancellationOperationIdAggregates,
                CredentialId = model.CredentialId
            }, sbcController.SessionToken));
            var taskKpis = Task.Run(() => sbcController.ApiRepository.GetGeneralConnectionLogReportKpis(new ReportAggregateInput
            {
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                Lines = model.Lines,
                UserId = model.UserId,
                CancellationOperationId = cancellationOperationIdKpis,
                CredentialId = model.CredentialId
            }, sbcController.SessionToken));

            await Task.WhenAll(taskConn, taskMain, taskKpis);

            // All three tasks have finished after WhenAll, so Result returns at once without
            // blocking.
            var connections = taskConn.Result;
            var reportMain = taskMain.Result;
            var reportKpis = taskKpis.Result;

            bool isForAllUsers = !model.UserId.HasValue;

            // The total comes from the stream start and lets the client show progress while it
            // pulls chunks.
            var totalCount = connections.TotalCount;

            // Users without KPI access get an empty array, which ToDictionary turns into an empty
            // kpisResult object.
            var kpisResult = allowKpi ? GenerateGeneralConnectionLogKpis(sbcController, reportKpis, true) : Array.Empty<GeneralConnectionLogReportItemViewModel>();

            // The reply bundles the stream total, the summary and KPI dictionaries, localized
            // spreadsheet headers, the sessionId for later chunk requests, and a file name built
            // as "GL_" followed by the start and end dates in yyyyMMdd form.
            return new JsonResult(new
            {
                totalCount,
                queryResult = new
                {
                    kpisResult = ToDictionary(kpisResult),
                    mainResult = ToDictionary(GenerateGeneralConnectionLogQueryResult(sbcController, reportMain, isForAllUsers)),
                    excelSheetColumnNames = new List<string>
                    {
                        sbcController.Lang.Raw("IDS_REPORTS_XLS_EXPORT_CONNECTION_ID"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_SUBSCRIPTION"),
                        sbcController.Lang.Raw("IDS_PACKAGES_VIEW_GRID_COLUMN_HEADER_ARTICLE"),
                        sbcController.Lang.Raw("IDS_SUBSCRIPTIONS_USER_LOOKUP_TITLE"),
                        sbcController.Lang.Raw("IDS_USERS_VIEW_USER_GRID_COLUMN_HEADER_COMPANY"),
                        sbcController.Lang.Raw("IDS_REPORTS_XLS_EXPORT_ROVER_USERNAME"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_ROVERTYPE"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_STARTDATE"),
                        sbcController.Lang.Raw("IDS_REPORTS_XLS_EXPORT_TIMEZONE_START"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_ENDDATE"),
                        sbcController.Lang.Raw("IDS_REPORTS_XLS_EXPORT_TIMEZONE_END"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_DURATION"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_LAT"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_LON"),
                        sbcController.Lang.Raw("IDS_CONNECTIONS_VIEW_GRID_COLUMN_HEADER_HEIGHT"),
                        sbcController.Lang.Raw("IDS_REPORTING_VIEW_TTFD_DATA"),
                        sbcController.Lang.Raw("IDS_REPORTING_VIEW_CORRECTION_NO_DATA"),
                        sbcController.Lang.Raw("IDS_REPORTING_VIEW_SINGLE_CORRECTION_DATA"),
                        sbcController.Lang.Raw("IDS_REPORTING_VIEW_NETWORK_CORRECTION_DATA"),
                        sbcController.Lang.Raw("IDS_REPORTS_XLS_EXPORT_RTK_SERVER"),
                        sbcController.Lang.Raw("IDS_REPORTS_XLS_EXPORT_DETAILED_CONNECTION_LOG_AVAILABLE")
                    }
                },
                sessionId = connections.SessionId,
                xlsFileName = $"GL_{model.StartDate:yyyyMMdd}_{model.EndDate:yyyyMMdd}.xlsx",
            });
        }

        /// <summary>
        /// Turns a backend connection into a grid row. Null strings become empty, a null RoverType
        /// becomes the placeholder text, and position parts are formatted with the invariant
        /// culture: latitude and longitude to six decimals, so 47.1234567 becomes "47.123457", and
        /// height to three. A null Position yields three empty strings.
        /// </summary>
        private static ConnectionViewModel Project(int index, string noRoverText, Connection connection)
        {
            return new ConnectionViewModel
            {
                SNo = index,
                ConnectionId = connection.ConnectionId,
                SubscriptionId = connection.SubscriptionId ?? string.Empty,
                UserName = connection.UserName ?? string.Empty,
                CompanyName = connection.CompanyName ?? string.Empty,
                CredentialName = connection.CredentialName ?? string.Empty,
                RoverType = connection.RoverType ?? noRoverText,
                Start = connection.Start,
                Stop = connection.Stop,
                Duration = ConnectionViewModel.FormatDuration(connection.Duration),
                Lat = connection.Position != null ? connection.Position.Lat.ToString("f6", CultureInfo.InvariantCulture) : string.Empty,
                Lon = connection.Position != null ? connection.Position.Lon.ToString("f6", CultureInfo.InvariantCulture) : string.Empty,
                Height = connection.Position != null ? connection.Position.Height.ToString("f3", CultureInfo.InvariantCulture) : string.Empty,
                HasDetailedConnectionLog = connection.HasDetailedConnectionLog,
                RtkServerHostName = connection.RtkServerHostName,
                NoCorrectionTime = connection.NoCorrectionTime,
                TimeToFirstData = connection.TimeToFirstData,
                SingleBaseTime = connection.SingleBaseTime,
                NetworkRtkTime = connection.NetworkRtkTime,
                ArticleNumber = connection.ArticleNumber
            };
        }

        [HttpPost]
        public JsonResult ConnectionsStreamGetChunk([FromQuery] Guid sessionId, [FromQuery] int bucketSize, CancellationToken cancellationToken)
        {
            // Aborting this chunk request cancels the whole streaming session, not just the
            // current chunk.
            cancellationToken.Register(() => { ApiRepository.StreamingConnectionsCancel(SessionToken, sessionId); });

            try
            {
                // bucketSize is passed straight to the backend as the requested chunk size.
                var response = ApiRepository.StreamingConnectionsGetChunk(SessionToken, sessionId, bucketSize);

                return GetStreamChunkResult(this, response);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not get result");
                return Json(new { error = ex.Message });
            }
        }

        /// <summary>
        /// Projects one chunk of streamed connections; the client keeps polling until isCompleted
        /// is true.
        /// </summary>
        internal static JsonResult GetStreamChunkResult(SbcControllerBase controller, ConnectionsChunkResult response)
        {
            // A null backend response becomes an error object instead of an exception.
            if (response == null) return new JsonResult(new { error = "CC returned null" });

            var noRoverText = controller.Lang.Raw("IDS_REPORTING_VIEW_NO_ROVER_INFO");
            // Rows get SNo 0 because streamed chunks are not numbered, and the anonymous
            // projection below drops SNo anyway.
            var connections = response.Connections.Select(x => Project(0, noRoverText, x));
            return new JsonResult(new
            {
                data = connections.Select(x => new
                {
                    x.ConnectionId, x.SubscriptionId, x.ArticleNumber, x.UserName, x.CompanyName, x.CredentialName, x.RoverType, x.Start, x.Stop,
                    x.Duration, x.Lat, x.Lon, x.Height, x.TimeToFirstData, x.NoCorrectionTime, x.SingleBaseTime, x.NetworkRtkTime, x.RtkServerHostName, x.HasDetailedConnectionLog
                }),
                isCompleted = response.IsCompleted
            });
        }

        /// <summary>
        /// Exempt from antiforgery validation, so the cancel post is accepted without a token.
        /// </summary>
        [HttpPost]
        [IgnoreAntiforgeryToken]
        public JsonResult ConnectionsStreamCancel([FromQuery] Guid sessionId)
        {
            try
            {
                return GetCancelXlsResult(ApiRepository.StreamingConnectionsCancel(SessionToken, sessionId));
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Could not get result");
                return Json(new { error = ex.Message });
            }
        }

        /// <summary>
        /// Wraps the backend's cancel reply string; null is reported as an error object.
        /// </summary>
        internal static JsonResult GetCancelXlsResult(string response)
        {
            if (response == null) return new JsonResult(new { error = "CC returned null" });

            return new JsonResult(new { result = response });
        }

        /// <summary>
        /// Builds the summary in display order: users and companies (only for the all-users
        /// report), then subscriptions, connections and total connection time, giving five items or
        /// three.
        /// </summary>
        private static IList<GeneralConnectionLogReportItemViewModel> GenerateGeneralConnectionLogQueryResult(SbcControllerBase controller, GetDetailedConnectionLogReportMainResponse reportData, bool forAllUsers)
        {
            var localizer = controller.Lang;

            var items = new List<GeneralConnectionLogReportItemViewModel>();

            if (forAllUsers)
            {
                items.Add(GeneralConnectionLogReportItemViewModel.Integer("NumberOfUsers", localizer.Raw("IDS_REPORTING_VIEW_NUMBER_OF_USERS"), reportData.AmountUsers));
                items.Add(GeneralConnectionLogReportItemViewModel.Integer("NumberOfCompanies", localizer.Raw("IDS_REPORTING_VIEW_NUMBER_OF_COMPANIES"), reportData.AmountCompanies));
            }

            items.Add(GeneralConnectionLogReportItemViewModel.Integer("NumberOfSubscriptions", localizer.Raw("IDS_REPORTING_VIEW_NUMBER_OF_SUBSCRIPTIONS"), reportData.AmountSubscriptions));
            items.Add(GeneralConnectionLogReportItemViewModel.Integer("NumberOfConnections", localizer.Raw("IDS_REPORTING_VIEW_TOTAL_NUMBER_OF_CONNECTIONS"), reportData.AmountConnections));
            // nameof gives the id "ConnectionTime", which becomes the dictionary key in
            // ToDictionary.
            items.Add(GeneralConnectionLogReportItemViewModel.TimeSpan(nameof(reportData.ConnectionTime), localizer.Raw("IDS_REPORTING_VIEW_TOTAL_CONNECTION_TIME"), reportData.ConnectionTime));

            return items;
        }

        /// <summary>
        /// Builds the KPI list as rounded percentages; time to first data is added only for export,
        /// giving four items for export and three otherwise.
        /// </summary>
        private static IList<GeneralConnectionLogReportItemViewModel> GenerateGeneralConnectionLogKpis(SbcControllerBase controller, GetDetailedConnectionLogReportKpisResponse reportData, bool isForExport)
        {
            var localizer = controller.Lang;

            // Each raw KPI double goes through ProcessKpiValue, so NaN or infinite values show as
            // 0.
            var ttfVal = ProcessKpiValue(reportData.KpiTimeToFirstData);
            var noDataVal = ProcessKpiValue(reportData.KpiNoDataTime);
            var singleVal = ProcessKpiValue(reportData.KpiSingleBaseTime);
            var networkVal = ProcessKpiValue(reportData.KpiNetworkCorrectionsTime);

            var items = new List<GeneralConnectionLogReportItemViewModel>();

            if (isForExport)
            {
                items.Add(GeneralConnectionLogReportItemViewModel.Percent("TTFDCorrection", localizer.Raw("IDS_REPORTING_VIEW_TTFD_DATA"), ttfVal));
            }

            items.AddRange(new[]
            {
                GeneralConnectionLogReportItemViewModel.Percent("CorrectionNoData", localizer.Raw("IDS_REPORTING_VIEW_CORRECTION_NO_DATA"), noDataVal),
                GeneralConnectionLogReportItemViewModel.Percent("SingleCorrection", localizer.Raw("IDS_REPORTING_VIEW_SINGLE_CORRECTION_DATA"), singleVal),
                GeneralConnectionLogReportItemViewModel.Percent("NetworkCorrection", localizer.Raw("IDS_REPORTING_VIEW_NETWORK_CORRECTION_DATA"), networkVal),
            });

            return items;
        }

        /// <summary>
        /// Keys each item by its Id for the client; LINQ ToDictionary throws on a duplicate Id, so
        /// ids within one list must be distinct, as they are in both builders above.
        /// </summary>
        internal static IDictionary<string, object> ToDictionary(IList<GeneralConnectionLogReportItemViewModel> items)
        {
            // The enum Type is sent as its name, not its number.
            return items.ToDictionary(x => x.Id, x => (object)new { x.Label, x.Value, Type = x.Type.ToString() });
        }

        /// <summary>
        /// Returns 0 for NaN or either infinity; other values go through Math.Round's default
        /// to-even rounding, so 12.5 gives 12, 13.5 gives 14 and 12.6 gives 13.
        /// </summary>
        internal static int ProcessKpiValue(double number)
        {
            return double.IsInfinity(number) || double.IsNaN(number) ? 0 : (int)Math.Round(number);
        }
    }
}
