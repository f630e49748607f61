/*
 * Renders the usage-report page for the signed-in user and answers its image and JSON requests.
 * Every backend call goes through ApiRepository with the session token. Where a request can be
 * aborted, the request's CancellationToken gets a callback that cancels backend work tagged with a
 * freshly generated GUID, so closing the browser also stops server-side processing. FromModel is
 * the shared step that turns a posted filter into backend query input. Connections come back
 * either in one call (ListConnections) or as a stream: begin, then repeated chunk fetches, with an
 * optional cancel. Detailed logs are served as XML with a matching XSL stylesheet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using ReportAggregateInput = Alrinor.Spider.BusinessCenter.WCFInterfaces.ReportAggregateInput;
using UserPrivileges = Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges;
using SubscriptionStatus = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionStatus;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    /// <summary>
    /// ASP.NET Core requires every Authorize attribute to pass, so actions with their own role list
    /// accept only User and EnterpriseConsumer; the rest accept any role listed here.
    /// </summary>
    [Authorize(Roles =
        "MasterAdmin, SupportViewer, Operator, DistributionChannelAdministrator, DealerAdministrator, User, EnterpriseConsumer")]
    public sealed class UsageReportsController : SbcUserControllerBase
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Used only to find the folder on disk that holds article images.
        /// </summary>
        private readonly IHostingEnvironment _hostingEnvironment;

        public UsageReportsController(IHostingEnvironment hostingEnvironment)
        {
            _hostingEnvironment = hostingEnvironment;
        }

        [Authorize(Roles = "User,EnterpriseConsumer")]
        public ActionResult Index()
        {
            // This check runs before any backend call, and a 401 is returned when it fails.
            if (!Application.CanSeeLoggingServerMenus())
            {
                return Unauthorized();
            }

            var userPrivileges = Session.UserPrivileges;
            ViewBag.UserRole = userPrivileges;

            var subscriptionsByUser = ApiRepository.GetAllSubscriptionsByUser(SessionToken, CurrentUserId);
            SubscriptionViewModel[] subscriptionsVms;
            // Enterprise consumers see only the subscription tied to their credential, with fewer
            // fields filled in; every other role sees all of its subscriptions that are not
            // disabled, with dates and quotas.
            if (userPrivileges == UserPrivileges.EnterpriseConsumer)
            {
                var consumer = ApiRepository.GetEnterpriseConsumerWithCredentialId(SessionToken, Session.CurrentCredentialId);
                // If no subscription matches the consumer's SubscriptionId, the array is empty and
                // the view gets no subscriptions.
                subscriptionsVms = subscriptionsByUser
                    .Where(x => x.SubscriptionId == consumer.SubscriptionId)
                    .Select(x => new SubscriptionViewModel()
                    {
                        SubscriptionId = x.SubscriptionId,
                        ArticleNumber = x.ArticleNumber,
                        UserName = x.UserName,
                        Company = x.CompanyName,
                        HasRtkProduct = x.HasRtkProduct.GetValueOrDefault()
                    })
                    .ToArray();
            }
            else
            {
                // The renewal date is the expiry minus the grace period. For example, an expiry 30
                // days from today with GracePeriodDays 10 gives a RenewalDate 20 days ahead and a
                // DaysToGo of 20. DaysToGo turns negative once that date has passed.
                subscriptionsVms = subscriptionsByUser.Where(replies => replies.Status != SubscriptionStatus.Disabled).Select(
                        (r, index) => new SubscriptionViewModel()
                        {
                            SubscriptionId = r.SubscriptionId,
                            ArticleId = r.ServicePackageId,
                            ArticleNumber = r.ArticleNumber,
                            PackageName = r.ServicePackageName,
                            HasRtkProduct = r.HasRtkProduct.GetValueOrDefault(),
                            DaysToGo = (Convert.ToDateTime(r.ExpiryDate).AddDays(-r.GracePeriodDays) - DateTime.Today)
                                               .TotalDays,
                            RenewalDate = Convert.ToDateTime(r.ExpiryDate).AddDays(-r.GracePeriodDays),
                            Remaining = r.Remaining,
                            ConsumptionLimit = r.ConsumptionLimit,
                            Status = r.Status,
                            UserName = r.UserName,
                            Company = r.CompanyName,
                            StartDate = Convert.ToDateTime(r.StartDate),
                            ExpiryDate = Convert.ToDateTime(r.ExpiryDate)
                        })
                    .ToArray();
            }

            // The map zoom timestamp comes from application-wide state, not from this user's data.
            var urvm = new UsageReportViewModel(userPrivileges, CurrentUserId, subscriptionsVms)
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate
            };

            var maps = ApiRepository.GetUserMaps(CurrentUserId, SessionToken);
            // The per-user maps are applied after the model is built, so they come on top of the
            // defaults set up in the constructor.
            urvm.LoadMapSettingsFromConfiguration(maps);
            return View(urvm);
        }

        [Authorize(Roles = "User,EnterpriseConsumer")]
        public ActionResult GetArticlePicture([FromQuery] int articleId)
        {
            try
            {
                // The backend receives the last write time of the local copy. A non-null reply is
                // written to disk before the existence check, so a picture received now is served
                // on this same request.
                var imagesPath = ImagesUtility.ArticleImagesPath(_hostingEnvironment);
                // The file name is just the article id, so article 42 maps to "42.png" in the
                // images folder.
                var fileName = Convert.ToString(articleId) + ".png";
                var articlePicture =
                    ApiRepository.GetPictureByArticleId(articleId,
                        ImagesUtility.GetImageLastWriteTime(imagesPath, fileName), SessionToken);

                if (articlePicture != null)
                {
                    ImagesUtility.CreateImage(articlePicture, imagesPath, fileName);
                }

                if (ImagesUtility.CheckImageExists(imagesPath, fileName))
                {
                    return PhysicalFile(Path.Combine(imagesPath, fileName), "image/png");
                }

                // The client always receives a PNG. When no file exists, or any step throws, a
                // blank image is returned instead of an error status.
                return File(ImagesUtility.EmptyPngImage, "image/png");
            }
            catch (Exception e)
            {
                Log.Error(e, "An exception was passed to the frontend");
                return File(ImagesUtility.EmptyPngImage, "image/png");
            }
        }

        [CheckSessionToken]
        [HttpGet]
        [ActionName("View")]
        public ActionResult ViewConnectionLog([FromRoute] string id)
        {
            // The backend decides access per connection id. A denial throws rather than returning
            // a status code.
            if (!this.ApiRepository.HasAccessToDetailedConnectionLogXml(id, this.SessionToken))
            {
                throw new SbcUnAuthorizedAccessException();
            }

            var model = new DisplayDetailedConnectionLogViewModel
                {
                    ConnectionId = id
                };

            return this.View(model);
        }

        [HttpPost]
        public async Task<JsonResult> ConnectionsStreamBegin([FromBody]UsageReportsGetConnectionViewModel model, CancellationToken cancellationToken)
        {
            // The aggregates, KPIs and connections each get their own operation id so that they
            // can be tracked apart. A client abort cancels all three in a single call.
            var cancellationOperationIdAggregates = Guid.NewGuid();
            var cancellationOperationIdKpis = Guid.NewGuid();
            var cancellationOperationIdConnections = Guid.NewGuid();

            cancellationToken.Register(() =>
                {
                    this.ApiRepository.CancelBackgroundOperations(
                        this.SessionToken,
                        new[] { cancellationOperationIdAggregates, cancellationOperationIdKpis, cancellationOperationIdConnections });
                });

            // The empty Guid is passed here because the three per-part ids are handed to
            // ProcessConnectionsStreamBeginAsync separately.
            var reportAggregateInput = FromModel(model, default(Guid));

            try
            {
                return await ReportsController.ProcessConnectionsStreamBeginAsync(
                           this,
                           reportAggregateInput,
                           cancellationOperationIdAggregates,
                           cancellationOperationIdKpis,
                           cancellationOperationIdConnections);
            }
            catch (SbcFaultException cancelledException) when (SBCFaultCodes.IsBackgroundOperationCancelled(cancelledException))
            {
                return Json(new { success = "cancellation detected", isCancelled = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not get result");
                return Json(new { error = e.Message });
            }
        }

        /// <summary>
        /// The user id always comes from the session and never from the posted model. For
        /// enterprise consumers, the credential id is added to narrow the results to that
        /// credential.
        /// </summary>
        private ReportAggregateInput FromModel(UsageReportsGetConnectionViewModel model, Guid cancellationOperationId)
        {
            var reportAggregateInput = new ReportAggregateInput
            {
                StartDate = model.DateFrom,
                EndDate = model.DateTo,
                Lines = model.Lines,
                UserId = CurrentUserId,
                CancellationOperationId = cancellationOperationId
            };

            if (Session.UserPrivileges == UserPrivileges.EnterpriseConsumer)
            {
                reportAggregateInput.CredentialId = Session.CurrentCredentialId;
            }

            return reportAggregateInput;
        }

        [HttpPost]
        [IgnoreAntiforgeryToken]
        public JsonResult ConnectionsStreamCancel([FromQuery] Guid sessionId)
        {
            try
            {
                // Stops a streaming session started by ConnectionsStreamBegin. The backend reply
                // is shaped by ReportsController.GetCancelXlsResult, and failures come back as
                // JSON holding the exception message.
                return ReportsController.GetCancelXlsResult(this.ApiRepository.StreamingConnectionsCancel(
                                                                 this.SessionToken,
                                                                 sessionId));
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not get result");
                return this.Json(new { error = e.Message });
            }
        }

        [HttpPost]
        public JsonResult ConnectionsStreamGetChunk(
            [FromQuery] Guid sessionId,
            [FromQuery] int bucketSize,
            CancellationToken cancellationToken)
        {
            // If the client abandons a chunk request, the whole streaming session is cancelled,
            // not just this chunk.
            cancellationToken.Register(() =>
                {
                    this.ApiRepository.StreamingConnectionsCancel(this.SessionToken, sessionId);
                });

            try
            {
                // bucketSize is passed straight to the backend as the size of the chunk to return.
                var chunkResult = this.ApiRepository.StreamingConnectionsGetChunk(this.SessionToken, sessionId, bucketSize);
                return ReportsController.GetStreamChunkResult(this, chunkResult);
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not get result");
                return this.Json(new { error = e.Message });
            }
        }

        [Authorize(Roles = "User,EnterpriseConsumer")]
        [HttpPost]
        public JsonResult ListConnections([FromBody] UsageReportsGetConnectionViewModel model, CancellationToken cancellationToken)
        {
            // This one GUID links the backend work of this request to the abort callback
            // registered below.
            var cancellationOperationId = Guid.NewGuid();

            cancellationToken.Register(() =>
                {
                    this.ApiRepository.CancelBackgroundOperation(this.SessionToken, cancellationOperationId);
                });

            try
            {
                // A PageSize of Int32.MaxValue with SkipSize 0 asks for every matching connection
                // in a single page.
                var wcfQueryDetails = new WcfQueryDetails
                    {
                        PageSize = Int32.MaxValue,
                        SkipSize = 0
                    };
                var reportAggregateInput = this.FromModel(model, cancellationOperationId); 

                var result = ApiRepository.GetConnections(SessionToken, wcfQueryDetails, reportAggregateInput);

                // Durations are summed as ticks. For example, connections of 30 and 90 minutes
                // give 2.0 in iTotalRecords.hours.
                var totalTime = new TimeSpan(result.Connections.Sum(x => x.Duration.Ticks));

                // Null subscription ids become empty strings, and the credential name is exposed
                // under CompanyName.
                var entityDtoTModels = result.Connections.Select(
                    x => new
                        {
                            SubscriptionId = x.SubscriptionId ?? string.Empty,
                            x.Start,
                            Duration = ConnectionViewModel.FormatDuration(x.Duration),
                            x.ConnectionId,
                            x.HasDetailedConnectionLog,
                            CompanyName = x.CredentialName
                        });

                // connectionsCount is the backend's TotalCount, not the number of rows in aaData.
                return Json(new
                    {
                        success = "OK",
                        aaData = entityDtoTModels,
                        iTotalRecords = new { hours = totalTime.TotalHours, connectionsCount = result.TotalCount },
                        isCancelled = false
                    });
            }
            catch (SbcFaultException cancelledException) when (SBCFaultCodes.IsBackgroundOperationCancelled(cancelledException))
            {
                return Json(new { success = "cancellation detected", isCancelled = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not create connection report");

                // Failures still report success "OK", but with empty rows and isException set, so
                // the client table renders empty rather than breaking.
                return Json(new
                {
                    success = "OK",
                    aaData = new List<EmptyResult>(),
                    isException = true
                });
            }
        }

        [Microsoft.AspNetCore.Mvc.HttpPost]
        [CheckSessionToken]
        public ActionResult GetDetailedConnectionLogXml([FromQuery] string connectionId)
        {
            // A missing id is logged and answered with an empty body; the backend is not called.
            if (string.IsNullOrEmpty(connectionId))
            {
                Log.Error(new ArgumentException(nameof(connectionId)), "Could not get the detailed connections log");
                return new EmptyResult();
            }

            try
            {
                var logXmlStream = this.ApiRepository.GetDetailedConnectionLogXml(connectionId, this.SessionToken);

                // The backend stream is passed through unchanged under a gzip content-encoding
                // header, so its bytes are expected to be gzip-compressed already.
                Response.Headers["Content-encoding"] = "gzip";

                return new FileStreamResult(
                    logXmlStream,
                    "application/xml")
                {
                    FileDownloadName = $"{connectionId}.xml"
                };
            }
            catch (SbcFaultException sbcex) when ("NoPermissionToRead".Equals(sbcex.Code, StringComparison.Ordinal))
            {
                return this.Unauthorized();
            }
        }

        [HttpGet]
        public ActionResult GetDetailedConnectionLogStyleSheet()
        {
            try
            {
                // Serves the XSL file from the web root as a download named ConnectionLog.xsl, to
                // go with the XML from GetDetailedConnectionLogXml.
                return this.File("~/css/User/ConnectionLog.xsl", "application/xml", "ConnectionLog.xsl");
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not get the stylesheet of the detailed connections log");
                return new EmptyResult();
            }
        }
    }
}
