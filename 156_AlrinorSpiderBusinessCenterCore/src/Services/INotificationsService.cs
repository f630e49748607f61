using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Sends notifications to users over the chosen channels.
    /// </summary>
    public interface INotificationsService
    {
        /// <summary>
        /// Sends the notification.
        /// </summary>
        /// <param name="notificationKind">Kind of the notification.</param>
        /// <param name="senderId">The sender id.</param>
        /// <param name="recipientsIds">The recipients ids.</param>
        /// <param name="channels">The channels.</param>
        /// <param name="filterByChannel">Should filter results by channels</param>
        /// <param name="emailSubject">Optional email subject.</param>
        /// <param name="shortMessage">The optional short message.</param>
        /// <param name="longMessage">The optional long message.</param>
        void SendNotification(NotificationKind notificationKind, int? senderId, IList<int> recipientsIds,
            NotificationChannels channels, bool filterByChannel = false, string emailSubject = "", string shortMessage = "", string longMessage = "", bool isHtml = false);

        /// <summary>
        /// Sends the notification.
        /// </summary>
        /// <param name="notificationKind">Kind of the notification.</param>
        /// <param name="senderId">The sender id.</param>
        /// <param name="recipientId">The recipient id.</param>
        /// <param name="channels">The channels.</param>
        /// <param name="filterByChannel">Should filter results by channels</param>
        /// <param name="emailSubject">Optional email subject.</param>
        /// <param name="shortMessage">The optional short message.</param>
        /// <param name="longMessage">The optional long message.</param>
        void SendNotification(NotificationKind notificationKind, int? senderId, int recipientId,
            NotificationChannels channels, bool filterByChannel = false, string emailSubject = "", string shortMessage = "", string longMessage = "", bool isHtml = false);


        /// <summary>
        /// Takes the sender's credentials in place of an explicit channel choice.
        /// </summary>
        void SendNotification(NotificationKind notificationKind, UserCredentials userCredentials, int? senderId,
            IList<int> recipientsIds, string emailSubject = "", string shortMessage = "", string longMessage = "");

        /// <summary>
        /// Sends directly to an address, with no recipient user id.
        /// </summary>
        void SendEmail(int? senderId, string toAddress, string subject, string message,
                   bool isHtml, IList<EmailAttachment> attachments);
        /// <summary>
        /// Like SendEmail, but also tagged with a notification kind.
        /// </summary>
        void SendEmailNotification(NotificationKind notificationKind, int? senderId, string toAddress, string subject, string message,
                   bool isHtml, IList<EmailAttachment> attachments);

        /// <summary>
        /// The resolver is called when needed, so the mode can change after it has been set.
        /// </summary>
        void SetSmartNetModeResolver(Func<bool> isSmartNet);
    }
}
