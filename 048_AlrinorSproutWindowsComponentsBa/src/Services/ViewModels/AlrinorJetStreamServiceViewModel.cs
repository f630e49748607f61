/*
 * Backs a backstage page for editing and testing a JetStream connection. The view model edits the
 * settings object returned by cloning the stored settings, and HostName and HostPort read and
 * write it directly. Nothing is persisted until Connect runs. Connect writes those settings back
 * through the setting governor when they differ from the stored ones, then awaits the connector
 * and turns its result into display text.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    using System;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Service.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;

    public sealed class AlrinorJetStreamServiceViewModel : ServiceItem
    {
        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;
        private bool isConnecting;
        private string connectionResult;
        private readonly IAlrinorJetStreamSettings settings;

        /// <summary>
        /// Construction throws ActiveSessionRequiredException when no session is active. Stored
        /// settings that are null fall back to the defaults before cloning.
        /// </summary>
        public AlrinorJetStreamServiceViewModel() : base((SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException()))
        {
            this.DisplayImageKey = AlrinorStockIcons.ServerRemoveIcon32;
            this.DisplayName = Resources.AlrinorJetStream_DisplayName;
            this.settingsGovernor = SettingGovernor.Get<ServiceSettings>();
            this.settings = CloneFactoryExtensions.Clone((IAlrinorJetStreamSettings) (this.settingsGovernor.Current.AlrinorJetStream ?? AlrinorJetStreamSettings.Default));
        }

        public bool IsConnecting
        {
            get => this.isConnecting;
            set
            {
                this.isConnecting = value;
                this.NotifyOfPropertyChange(nameof(this.IsConnecting));
            }
        }

        /// <summary>
        /// Needs a non-empty host name and a port of zero or more, so port -1 or an empty host
        /// gives false.
        /// </summary>
        public bool CanConnect => !String.IsNullOrEmpty(this.HostName) && (this.HostPort >= 0);

        public string ConnectionResult
        {
            get => this.connectionResult;
            // The setter raises no change notification, so Connect raises it by hand after
            // assigning.
            private set => this.connectionResult = value;
        }

        public string HostName
        {
            get => this.Settings.HostName;
            set
            {
                // An unchanged value returns early, so Refresh runs only on a real edit.
                if (String.Equals(this.Settings.HostName, value))
                {
                    return;
                }
                this.Settings.HostName = value;
                this.Refresh();
            }
        }

        public int HostPort
        {
            get => this.Settings.HostPort;
            set
            {
                if (Object.Equals(this.Settings.HostPort, value))
                {
                    return;
                }
                this.Settings.HostPort = value;
                this.Refresh();
            }
        }

        public IAlrinorJetStreamSettings Settings => this.settings;

        public async void Connect()
        {
            this.IsConnecting = true;
            ServiceSettings serviceSettings = this.settingsGovernor.GetWritableSettings();
            // Replaces the stored settings only when they are missing or not equal to the edited
            // ones, so a repeat connect with the same values skips Update.
            if (serviceSettings.AlrinorJetStream == null || !serviceSettings.AlrinorJetStream.Equals(this.Settings))
            {
                serviceSettings.AlrinorJetStream = this.Settings;
                this.settingsGovernor.Update(serviceSettings);
            }
            ServiceResult<bool> serviceResult = await AlrinorJetStreamConnector.Instance.Connect(this.Settings);
            // Reached only after the awaited connect returns.
            this.IsConnecting = false;
            // Success shows the connected text; a failure shows the error message, or the generic
            // not-connected text when that message is null or empty.
            this.ConnectionResult = (serviceResult.Result
                ? Resources.AlrinorJetStream_ConnectionResult_Connected
                : string.IsNullOrEmpty(serviceResult.ErrorMessage)
                    ? Resources.AlrinorJetStream_ConnectionResult_NotConnected
                    : serviceResult.ErrorMessage);
            this.NotifyOfPropertyChange(nameof(this.ConnectionResult));
        }
    }
}
