/*
 * Keeps a local cache of an exchange client's inbox and user list, refreshed on demand or by a
 * periodic timer, and raises events when the cached data changes. PopulateContentsAsync fetches
 * the inbox and then the users, swapping in new collections instead of editing them in place.
 * After the first inbox is stored, later fetches add newly appeared messages to NewMessages, which
 * keeps only messages still in the inbox. Automatic refresh starts only after StartPolling, and
 * events are raised outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Common.Web;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Telemetry.Contracts;
using NLog;

namespace Alrinor.Sprout.Web
{
    public sealed class AlrinorExchangeManager : IAlrinorExchangeManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly object syncRoot = new object();
        /// <summary>
        /// Stays false while fetched inboxes equal the empty starting list, so the first non-empty
        /// inbox is stored without marking any message as new.
        /// </summary>
        private bool initialQueryExecuted;
        /// <summary>
        /// Holds 0 or 1 and is changed only through Interlocked in OnTimer.
        /// </summary>
        private int polling;
        private Timer timer;

        public AlrinorExchangeManager(IAlrinorExchangeClient client)
        {
            Client = client;

            Users = new LexUser[0];
            UsersById = new Dictionary<int, LexUser>();

            InboxMessages = new List<LexMessage>();
            NewMessages = new List<LexMessage>();
            PollingInterval = TimeSpan.FromSeconds(60);
        }

        /// <summary>
        /// The empty delegates let the events be raised without a null check.
        /// </summary>
        public event EventHandler InboxUpdated = delegate { };
        public event EventHandler NewMessagesUpdated = delegate { };
        public event EventHandler UsersUpdated = delegate { };

        public IAlrinorExchangeClient Client { get; private set; }

        public ICollection<LexMessage> InboxMessages { get; private set; }
        public ICollection<LexMessage> NewMessages { get; private set; }
        public TimeSpan PollingInterval { get; set; }
        public ICollection<LexUser> Users { get; private set; }
        public IDictionary<int, LexUser> UsersById { get; private set; }

        public void MarkAllMessagesSeen()
        {
            lock (this.syncRoot)
            {
                this.NewMessages.Clear();
            }
            // Raised even when NewMessages was already empty.
            this.NewMessagesUpdated(this, EventArgs.Empty);
        }

        public void MarkMessageSeen(LexMessage message)
        {
            if (message == null) { throw new ArgumentNullException("message"); }
            lock (this.syncRoot)
            {
                // Remove uses the message type's equality, and nothing happens if the message is
                // not present.
                this.NewMessages.Remove(message);
            }
            this.NewMessagesUpdated(this, EventArgs.Empty);
        }

        public async Task PopulateContentsAsync()
        {
            try
            {
                var inbox = await this.Client.GetInboxMessagesAsync();

                if (!this.InboxMessages.SequenceEqual(inbox))
                {
                    if (this.initialQueryExecuted)
                    {
                        bool newMessagesChanged = false;
                        lock (this.syncRoot)
                        {
                            var newMessages = inbox.Except(this.InboxMessages).ToList();
                            // The list keeps earlier new messages plus arrivals, minus any that
                            // left the inbox. Example: NewMessages {A}, old inbox {A,B}, fetched
                            // inbox {B,C}; Except yields {C}, the concatenation {A,C} intersected
                            // with the inbox leaves {C}.
                            newMessages = this.NewMessages.Concat(newMessages).Intersect(inbox).Distinct().ToList();

                            this.InboxMessages = inbox;
                            this.initialQueryExecuted = true;

                            // SequenceEqual is order-sensitive, so the same messages in another
                            // order also count as a change.
                            if (!this.NewMessages.SequenceEqual(newMessages))
                            {
                                this.NewMessages = newMessages;
                                newMessagesChanged = true;
                            }
                        }

                        // Raised whenever the fetched inbox differs from the cached one, even if
                        // NewMessages is unchanged.
                        this.InboxUpdated(this, EventArgs.Empty);

                        if (newMessagesChanged)
                        {
                            this.NewMessagesUpdated(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        this.InboxMessages = inbox;
                        this.initialQueryExecuted = true;
                        this.InboxUpdated(this, EventArgs.Empty);
                    }
                }

                // Users are fetched even when the inbox is unchanged; a AlrinorExchangeException
                // from either call skips the rest of this poll and is only logged.
                var users = await this.Client.GetUsersAsyc();

                if (!this.Users.SequenceEqual(users))
                {
                    this.Users = users;

                    // Rebuilt after Users is replaced so that UsersById matches it.
                    this.UpdateDictionaries();

                    this.UsersUpdated(this, EventArgs.Empty);
                }
            }
            catch (AlrinorExchangeException exception)
            {
                Logger.Error(exception, Strings.ErrorAlrinorExchange);
            }
        }

        public void StartPolling()
        {
            if (this.timer == null)
            {
                // A zero due time runs the first poll at once. PollingInterval is read only here,
                // so later changes apply only after StopPolling and StartPolling.
                this.timer = new Timer(this.OnTimer, null, TimeSpan.Zero, this.PollingInterval);
            }
        }

        public void StopPolling()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        /// <summary>
        /// Timer callbacks that fire while a poll outlasts the interval are skipped, so only one
        /// timer populate runs at once.
        /// </summary>
        private async void OnTimer(object state)
        {
            if (Interlocked.CompareExchange(ref this.polling, 1, 0) != 0)
            {
                return;
            }

            try
            {
                await this.PopulateContentsAsync();
            }
            finally
            {
                // The flag is cleared in finally so that an exception leaving the poll does not
                // block later ticks.
                Interlocked.Exchange(ref this.polling, 0);
            }
        }

        private void UpdateDictionaries()
        {
            // A duplicate Id makes ToDictionary throw an ArgumentException.
            this.UsersById = this.Users.ToDictionary(u => u.Id);
        }
    }
}
