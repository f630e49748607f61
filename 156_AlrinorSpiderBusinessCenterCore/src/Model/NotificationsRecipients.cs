/*
 * Join row linking a user to a notification by both ids, with an optional channels value.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class NotificationsRecipients
    {
        public int UserId { get; set; }
        public int NotificationId { get; set; }

        public int? Channels { get; set; }

        public Notifications Notification { get; set; }
        public User User { get; set; }
    }
}
