/*
 * Form data for sending a notification as an email subject and body and as a push message, with
 * the recipients that can be selected.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class NotificationsModel
    {
        public string EmailSubject { get; set; }

        public string EmailBody { get; set; }

        public string PushMessage { get; set; }

        public IEnumerable<SelectListItem> AllValidRecipients { get; set; }
    }
}
