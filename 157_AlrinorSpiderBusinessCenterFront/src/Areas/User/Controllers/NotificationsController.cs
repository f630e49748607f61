/*
 * Serves the contact form that lets signed-in users email the operators, plus a JSON endpoint that
 * sends notifications to chosen users. Both Contact actions refuse enterprise consumers and child
 * enterprise consumers when the application disables the contact form. The GET fills the recipient
 * list from the API. The POST checks the uploaded files' combined size, then either re-renders the
 * form with errors or sends the email and redirects.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    [Authorize]
    public sealed class NotificationsController : SbcUserControllerBase
    {
        #region ACTIONS

        [Authorize(Roles = "User, EnterpriseConsumer, SupportViewer, DistributionChannelAdministrator, DealerAdministrator")]
        [DoNotValidateLicense]
        public ActionResult Contact()
        {
            // Other roles named in the attribute still reach the form when it is disabled; only
            // these two consumer privileges are blocked.
            if ((Session.UserPrivileges == WCFInterfaces.UserPrivileges.EnterpriseConsumer ||
                Session.UserPrivileges == WCFInterfaces.UserPrivileges.ChildEnterpriseConsumer)
                && Application.DisableContactForm)
            {
                throw new SbcUnAuthorizedAccessException();
            }

            var allValidRecipients = ApiRepository.GetAllOperatorEmailAddress(SessionToken);
            var model = new NotificationsModel
            {
                AllValidRecipients = allValidRecipients.Select(recipient =>
                    new SelectListItem { Value = recipient, Text = recipient, Selected = true }).ToList()
            };

            return View("Index", model);
        }

        [HttpPost]
        [Authorize(Roles = "User, EnterpriseConsumer, SupportViewer, DistributionChannelAdministrator, DealerAdministrator")]
        [DoNotValidateLicense]
        public ActionResult Contact([FromForm] NotificationsModel model)
        {
            if ((Session.UserPrivileges == WCFInterfaces.UserPrivileges.EnterpriseConsumer ||
                Session.UserPrivileges == WCFInterfaces.UserPrivileges.ChildEnterpriseConsumer)
                && Application.DisableContactForm)
            {
                throw new SbcUnAuthorizedAccessException();
            }

            // Only files posted under the field name attachmentFiles are attached; files under
            // other field names are ignored.
            IEnumerable<IFormFile> attachmentFiles = Request.Form.Files.GetFiles("attachmentFiles");
            WCFInterfaces.EmailAttachment[] attachments = attachmentFiles.ToModel().ToArray();
            var totalAttachedFileSize = attachments.Sum(x => x.Content.Length);
            // The limit applies to the summed byte length of all attachments, 25 × 1024 × 1024
            // bytes, so two 15 MiB files (30 MiB total) fail even though each alone would pass.
            if (totalAttachedFileSize > 26214400)
            {
                ModelState.AddModelError("Attachments", Lang.Raw("IDS_NOTIFICATIONS_EMAIL_ATTACHMENT_MAX_LIMIT"));
            }
            if (!ModelState.IsValid)
            {
                return View("Index", model);
            }

            ApiRepository.SendEmailToSbcOperators(model.EmailSubject, model.EmailBody, attachments, SessionToken);
            this.AddSuccessMessage(Lang.Raw("IDS_EMAIL_ALL_VIEW_SENT_SUCCESS_MESSAGE"));

            // Redirecting after the send means a browser refresh repeats the GET, not the email.
            return RedirectToAction("Contact", "Notifications");
        }

        [HttpPost]
        [Authorize(Roles = "User, EnterpriseConsumer, MasterAdmin, SupportViewer, Operator, DistributionChannelAdministrator, DealerAdministrator")]
        public JsonResult SendNotifications([FromForm] NotificationsModel model, [FromForm] string selectedUserIds)
        {
            if (!string.IsNullOrEmpty(selectedUserIds))
            {
                // The ids go to the API as the raw posted string, and a missing subject, body or
                // push text is sent as an empty string rather than null.
                ApiRepository.SendNotification(SessionToken, selectedUserIds, model.EmailSubject ?? string.Empty, model.EmailBody ?? string.Empty, model.PushMessage ?? string.Empty);
                return Json(new { success = "OK", isSuccess = true });
            }

            // Both replies carry success "OK", so callers must read isSuccess to tell a send from
            // a missing recipient list.
            return Json(new { success = "OK", isSuccess = false, message = Lang.Raw("IDS_NOTIFICATIONS_EMAIL_RECIPIENT_REQUIRED") });
        }

        #endregion ACTIONS
    }
}
