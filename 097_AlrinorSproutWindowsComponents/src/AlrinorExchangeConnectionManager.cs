#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Threading;

    using global::Alrinor.Sprout.Web;
    using global::Caliburn.Micro;
    using global::Alrinor.Sprout.ComponentModel;
    using global::Alrinor.Sprout.ComponentModel.Contracts;

    /// <summary>
    /// Alrinor Exchange connection manager singleton.
    /// </summary>
    public sealed class AlrinorExchangeConnectionManager
    {
        /// <summary>
        /// Instance holder.
        /// </summary>
        private static readonly Lazy<AlrinorExchangeConnectionManager> InstanceField = new Lazy<AlrinorExchangeConnectionManager>(() => new AlrinorExchangeConnectionManager());

        /// <summary>
        /// Status changed handlers.
        /// </summary>
        private EventHandler statusChanged = (sender, e) => { };

        /// <summary>
        /// Alrinor Exchange data manager.
        /// </summary>
        private IAlrinorExchangeManager alrinorExchangeManager;

        /// <summary>
        /// Singleton accessor.
        /// </summary>
        public static AlrinorExchangeConnectionManager Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Gets or sets the Alrinor Exchange data manager <see cref="AlrinorExchangeManager" />.
        /// </summary>
        public IAlrinorExchangeManager AlrinorExchangeManager
        {
            get
            {
                return this.alrinorExchangeManager;
            }

            private set
            {
                this.alrinorExchangeManager = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is logged in.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.AlrinorExchangeClient.IsLoggedIn;
            }
        }

        /// <summary>
        /// Gets a singleton client <see cref="AlrinorExchangeClient" />.
        /// </summary>
        public IAlrinorExchangeClient AlrinorExchangeClient
        {
            get
            {
                // Every client access goes through the manager, so the manager must be set before
                // any member here is used, or a NullReferenceException follows.
                return this.AlrinorExchangeManager.Client;
            }
        }

        /// <summary>
        /// Status changed event that is fired after Alrinor Exchange client logs in/out.
        /// </summary>
        public event EventHandler StatusChanged
        {
            // Lock-free add: the handler list is rebuilt and swapped only if no other thread
            // changed it in between, otherwise the loop retries.
            add
            {
                EventHandler newHandler;
                EventHandler prevHandler;

                do
                {
                    prevHandler = this.statusChanged;
                    newHandler = (EventHandler)Delegate.Combine(prevHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.statusChanged, newHandler, prevHandler) != prevHandler);
            }

            // Same retry loop for removal, so concurrent add and remove never lose a handler.
            remove
            {
                EventHandler newHandler;
                EventHandler prevHandler;

                do
                {
                    prevHandler = this.statusChanged;
                    newHandler = (EventHandler)Delegate.Remove(prevHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.statusChanged, newHandler, prevHandler) != prevHandler);
            }
        }

        /// <summary>
        /// Logout user.
        /// </summary>
        public void Disconnect()
        {
            if (this.AlrinorExchangeClient.IsLoggedIn)
            {
                this.AlrinorExchangeClient.Logout();
            }

            this.AlrinorExchangeManager.StopPolling();
            // The field starts as an empty delegate, so raising it needs no null check even with
            // no subscribers; listeners are told even when the user was not logged in.
            this.statusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Attempts to login a user with the Alrinor Exchange service.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns>True if successful, false if invalid user credentials and null if user did not accept service terms and conditions.</returns>
        /// <exception cref="InvalidOperationException">AlrinorExchangeClient is initialized and signed into already</exception>
        public bool? TryConnect(string username, string password)
        {
            // A second login on a signed-in client is refused instead of being silently repeated.
            if (this.AlrinorExchangeClient.IsLoggedIn)
            {
                throw new InvalidOperationException(@"AlrinorExchangeClient is initialized and signed into already");
            }

            if (this.AlrinorExchangeClient.Login(username, password))
            {
                this.AlrinorExchangeManager.PopulateContentsAsync();
                this.AlrinorExchangeManager.StartPolling();
                this.statusChanged(this, EventArgs.Empty);

                return true;
            }

            // A failed login that carries both a terms link and a terms id means the terms must be
            // accepted first; without both it counts as bad credentials.
            string slaUrl = this.AlrinorExchangeClient.SlaUrl;
            string slaId = this.AlrinorExchangeClient.SlaId;

            if (!string.IsNullOrEmpty(slaUrl) && !string.IsNullOrEmpty(slaId))
            {
                var termsAndConditionsViewModel = new TermsAndConditionsViewModel(slaUrl);

                // The terms window is shown on the UI thread, and the acceptance check after it
                // relies on that call blocking until the window closes.
                Execute.OnUIThread(() =>
                {
                    WindowUtils.WindowManager.ShowRadWindow(termsAndConditionsViewModel, new Dictionary<string, object> { { UIStrings.WindowManagerShowRadWindow_WindowTitle, false } });
                });

                if (termsAndConditionsViewModel.IsAccepted)
                {
                    // The retry passes the terms id to record acceptance; if this login fails, the
                    // method falls through to false.
                    if (this.AlrinorExchangeClient.Login(username, password, slaId))
                    {
                        this.AlrinorExchangeManager.PopulateContentsAsync();
                        this.AlrinorExchangeManager.StartPolling();
                        this.statusChanged(this, EventArgs.Empty);

                        return true;
                    }
                }
                else
                {
                    // Null means the user declined the terms, as distinct from false for bad
                    // credentials.
                    return null;
                }
            }

            return false;
        }

        /// <summary>
        /// Clean up for singleton.
        /// </summary>
        public void Uninitialize()
        {
            // Polling is stopped only when logged in here, and no status change is raised, unlike
            // in Disconnect.
            if (this.AlrinorExchangeClient.IsLoggedIn)
            {
                this.AlrinorExchangeManager.StopPolling();
                this.AlrinorExchangeClient.Logout();
            }
        }
    }
}
