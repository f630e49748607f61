/*
 * Notification entity with a message capped at 256 characters, a time, free-form info, an optional
 * sender and the users who receive it.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class Notifications
    {
        public Notifications()
        {
            // Starting with an empty list lets code add recipients without a null check.
            Recipients = new List<NotificationsRecipients>();
        }

        public int Id { get; set; }

        [StringLength(256)]
        public string Message { get; set; }

        public DateTime Time { get; set; }

        public string Info { get; set; }

        public int? SenderId { get; set; }
        public User Sender { get; set; }

        public IList<NotificationsRecipients> Recipients { get; set; }

    }
}
