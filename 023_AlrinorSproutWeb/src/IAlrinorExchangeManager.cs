/*
 * Declares a manager built around an exchange client that exposes inbox messages, new messages and
 * users, with one update event for each of the three. Polling is started and stopped explicitly at
 * a settable interval, and messages can be marked seen one at a time or all together.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Exchange.Services.ServiceInterface;

namespace Alrinor.Sprout.Web
{
    public interface IAlrinorExchangeManager
    {
        IAlrinorExchangeClient Client { get; }


        event EventHandler InboxUpdated;
        event EventHandler NewMessagesUpdated;
        event EventHandler UsersUpdated;


        ICollection<LexMessage> InboxMessages { get; }
        ICollection<LexMessage> NewMessages { get; }
        TimeSpan PollingInterval { get; set; }

        ICollection<LexUser> Users { get; }
        IDictionary<int, LexUser> UsersById { get; }


        void MarkAllMessagesSeen();
        void MarkMessageSeen(LexMessage message);
        Task PopulateContentsAsync();
        void StartPolling();
        void StopPolling();
    }
}
