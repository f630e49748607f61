/*
 * Declares the contract for a client of the exchange service: logging in with or without an SLA
 * identifier, logging out, listing users and inbox messages, downloading a message into a
 * directory, and sending messages to recipients. Downloading and user listing have both blocking
 * and Task-returning forms. The async download and both sends take the concrete client's nested
 * notification settings type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Exchange.Services.ServiceInterface;

namespace Alrinor.Sprout.Web
{
    public interface IAlrinorExchangeClient
    {
        bool IsLoggedIn { get; }
        string SlaId { get; }
        string SlaUrl { get; }
        LexUser User { get; }

        void DownloadMessage(LexMessage message, string targetDirectory);
        Task DownloadMessageAsync(
            LexMessage message,
            string targetDirectory,
            AlrinorExchangeClient.NotificationSettings notificationSettings);

        Task<ICollection<LexMessage>> GetInboxMessagesAsync();
        ICollection<LexUser> GetUsers();
        Task<ICollection<LexUser>> GetUsersAsyc();
        bool Login(string userName, string password);
        bool Login(string userName, string password, string slaId);
        void Logout();

        /// <summary>
        /// Sends from a source directory and tags the message with a Guid type.
        /// </summary>
        void SendMessage(
            ICollection<LexUser> recipients,
            string sourceDirectory,
            Guid messageType,
            AlrinorExchangeClient.NotificationSettings notificationSettings);

        /// <summary>
        /// Sends an existing message object, resolving its files against a base directory.
        /// </summary>
        void SendMessage(
            ICollection<LexUser> recipients,
            LexMessage message,
            string baseDirectory,
            AlrinorExchangeClient.NotificationSettings notificationSettings);
    }
}
