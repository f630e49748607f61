using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with XPOS notifications.
    /// </summary>
    public interface INotificationsRepository
    {
        /// <summary>
        /// Within one transaction: Creates new notification entries plus the notification relations entries to associated users
        /// </summary>
        /// <param name="message">message to send</param>
        /// <param name="timestamp">timestamp to insert</param>
        /// <param name="users">ids and settings if user to associate</param>
        /// <param name="senderId">id of sender user - can be null</param>
        void AddNotification(string message, System.DateTime timestamp, IDictionary<int, NotificationChannels> users, int? senderId);
    }
}
