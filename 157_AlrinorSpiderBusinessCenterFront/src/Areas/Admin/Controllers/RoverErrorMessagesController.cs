/*
 * Serves admin JSON endpoints for a user's rover connections (a connection summary and a flat list
 * of error events) and a page for one detailed connection log. Each JSON action passes the posted
 * model and the session token to ApiRepository and reshapes the results into view models. The list
 * logic lives in a static helper that receives the calling controller, so any SbcControllerBase
 * can reuse it with its own repository and token. Errors in the JSON actions are logged and
 * returned as JSON rather than rethrown.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public sealed class RoverErrorMessagesController : SbcAdminControllerBase
    {
        #region Fields

        private static readonly NLog.Logger Log = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the connection summary for the user
        /// </summary>
        /// <param name="model">parameter for the connection summary report</param>
        /// <returns>
        /// Returns a <see cref="JsonResult"/> which represents the connection summary report
        /// </returns>
        [HttpPost]
        public JsonResult GetConnectionSummary([FromBody] Frontend.Models.GetConnectionSummaryViewModel model)
        {
            try
            {
                // The view model builds the service request itself; the user name is passed to the
                // repository call separately.
                var request = model.ToWcfModel();
                var responseData = ApiRepository.GetRoverConnectionSummaryForUser(
                    SessionToken, 
                    model.UserName, 
                    request);
                // Each returned entry becomes one RoverConnectionQueryDayViewModel, so the client
                // gets one JSON item per entry.
                return this.Json(responseData.Select(x => new Frontend.Models.RoverConnectionQueryDayViewModel(x)));
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not create connection report");
                // If the call or the mapping throws, the client receives the literal false instead
                // of an array.
                return this.Json(false);
            }
        }

        /// <summary>
        /// Gets the list of connections for the user
        /// </summary>
        /// <param name="model">Inputs to query</param>
        /// <returns>Returns the list of connections for a user</returns>
        [HttpPost]
        public ActionResult ListConnections([FromBody] Frontend.Models.RoverErrorMessagesGetConnectionsViewModel model)
        {
            try
            {
                return ListConnectionsImpl(this, model, model.Username);
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not get connection list for rover error list - admin portal");
                // Unlike GetConnectionSummary, an error here comes back as an object whose data
                // field holds the exception message.
                return this.Json(new { data = e.Message });
            }
        }

        internal static JsonResult ListConnectionsImpl(
            Frontend.Controllers.SbcControllerBase controller, 
            Frontend.Models.StatusLogsGetConnectionsViewModel model, 
            string userName)
        {
            // Offset 0 with Limit int.MaxValue asks for every matching connection in the date
            // range in one call, restricted to error event types.
            var request = new RoverConnectionQueryRequest()
            {
                From = model.StartDate,
                To = model.EndDate,
                Limit = int.MaxValue,
                Offset = 0,
                OnlyErrorEventTypes = true
            };

            // Maps event type id to its text. ToDictionary throws if the service returns an id
            // twice, and the indexer below throws if an event carries an id that is missing here.
            var roverConnectionEventTypeDictionary = controller.ApiRepository.GetRoverConnectionEventTypes(controller.SessionToken)
                .ToDictionary(e => e.Id, e => e.Text);

            var roverConnectionQueryResponse = controller.ApiRepository.GetRoverConnectionsForUser(controller.SessionToken, userName, request);
            // Flattens each connection into one row per event, so a connection with three events
            // gives three rows that share its start time and id. UserName is empty when both names
            // are empty, and a single name when both are equal. Otherwise the credential name is
            // followed by the user name in parentheses, so "a" and "b" become "a(b)". Rows are
            // then sorted newest event first.
            var data = roverConnectionQueryResponse.Data.SelectMany(x => x.Events.Select(evt => new
                {
                    Time = evt.Time,
                    StartTime = x.StartTime,
                    StatusLogDescription = FrontendApi.Utils.LogEventMessageHelper.GetLogEventMessage(x, evt, roverConnectionEventTypeDictionary[evt.EventTypeId]),
                    ConnectionId = x.ConnectionId,
                    HasDetailedConnectionLog = x.HasDetailedConnectionLog,
                    UserName = string.IsNullOrEmpty(x.CredentialUsername) && string.IsNullOrEmpty(x.Username) ? string.Empty
                        : string.Equals(x.CredentialUsername, x.Username) ? x.CredentialUsername : x.CredentialUsername + "(" + x.Username + ")"
                }))
                .OrderByDescending(x => x.Time)
                .Select(x => new Frontend.Models.RoverStatusLogViewModel
                {
                    EventTime = x.Time,
                    ConnectionStartTime = x.StartTime,
                    StatusLogDescription = x.StatusLogDescription,
                    ConnectionId = x.ConnectionId,
                    HasDetailedConnectionLog = x.HasDetailedConnectionLog,
                    UserName = x.UserName
                })
                .ToArray();
            return new JsonResult(data);
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator, User")]
        [Filters.CheckSessionToken]
        [HttpGet]
        [ActionName("View")]
        public ActionResult ViewRoverErrorMessage([FromRoute] string id)
        {
            // Access is checked for this connection id and the current session; a refusal throws
            // SbcUnAuthorizedAccessException instead of returning a result.
            if (!ApiRepository.HasAccessToDetailedConnectionLogXml(id, SessionToken))
            {
                throw new Utils.SbcUnAuthorizedAccessException();
            }

            // Renders the User area's view by its absolute path, passing only the connection id.
            return this.View("~/Areas/User/Views/UsageReports/View.cshtml", new User.Models.DisplayDetailedConnectionLogViewModel()
            {
                ConnectionId = id
            });
        }
        
        #endregion
    }
}
