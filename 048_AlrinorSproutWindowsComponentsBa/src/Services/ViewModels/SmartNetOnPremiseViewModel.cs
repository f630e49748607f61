/*
 * Configures the on-premise SmartNet service entry on top of the shared SmartNet view model. It
 * requires an active session and edits a clone of the stored settings. It lists servers from the
 * on-premise client and writes the edited settings back through the settings governor.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    public sealed class SmartNetOnPremiseViewModel : SmartNetViewModel
    {
        public SmartNetOnPremiseViewModel()
        {
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            DisplayImageKey = "SmartNetOnPremise";
            DisplayName = Resources.ServiceName_Name_XPos;
            // When no on-premise settings are stored, SmartNetSettings.Default is cloned instead.
            Settings = (SettingsGovernor.Current.SmartNetOnPremise ?? SmartNetSettings.Default).Clone<ISmartNetSettings>();
        }

        protected override string GnssDataProvider => "SmartNetOnPremise";

        protected override List<SmartNetServerInfo> GetGetSmartNetServers()
        {
            // Task.Result blocks the calling thread until the server list is returned.
            return SmartNetClient.GetSmartNetOnPremiseServers().Result;
        }

        protected override void UpdateSmartNetSettings()
        {
            // The edited settings are placed into a writable settings object, which Update then
            // applies.
            var settings = SettingsGovernor.GetWritableSettings();
            Settings.UpdateRequired = true; //indicates to the system a save is required
            settings.SmartNetOnPremise = Settings;

            SettingsGovernor.Update(settings);
        }
    }
}
