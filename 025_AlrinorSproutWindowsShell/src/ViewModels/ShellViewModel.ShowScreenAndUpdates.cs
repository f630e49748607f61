using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Update;
using Alrinor.Sprout.Windows.Shell.Instancing;
using System;
using System.Configuration;
using System.Net;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// The shell view model class.
    /// </summary>
    public sealed partial class ShellViewModel
    {
        /// <summary>
        /// Shows the screen.
        /// </summary>
        /// <param name="view">The screen.</param>
        public async void ShowScreen(object view)
        {
            // Runs before the update check so the view is set up before any update dialog can
            // appear over it.
#if OTHER_DOMAIN_VERSION // InitializeView exists in no version
            InitializeView(view);
#endif

            // Both exports are resolved even when the startup check is off.
            var updateDetector = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IProductUpdateDetection>().Value;
            var updateLoader = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IProductUpdateLoading>().Value;

            if (Alrinor.Sprout.Workspace.SettingGovernor.Current<UserSettings>().CheckForUpdateOnStartup)
            {
                logger.Info(@"Checking for updates on startup.");
                await CheckForUpdatesAsync(updateDetector, updateLoader);
            }

            // Runs after the awaited update check, so command-line processing waits until the user
            // closes the modal update dialog. When the setting is off it runs straight away.
            ApplicationCommandLineChecker.Instance.CheckCommandLine(Environment.GetCommandLineArgs(), this.session);
        }

        /// <summary>
        /// The private method to show the update request screen if any.
        /// </summary>
        /// <param name="updateDetector">The update detector.</param>
        /// <param name="updateLoader">The update loader.</param>
        /// <returns>The task object.</returns>
        private async Task CheckForUpdatesAsync(IProductUpdateDetection updateDetector, IProductUpdateLoading updateLoader)
        {
            try
            {
                // A missing key gives null, and null matches neither value, so the check goes
                // ahead. If reading the setting throws, the error is logged and the check still
                // goes ahead.
                string updateCheckSetting = ConfigurationManager.AppSettings[@"UpdateCheck"];
                if (string.Compare(updateCheckSetting, @"Disabled", StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(updateCheckSetting, @"Off", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.Warn(ex, @"Unable to read the update check setting.");
            }

            try
            {
                IProductUpdateInfo info = await updateDetector.GetLatestUpdateInfoAsync();

                if (info == null)
                {
                    logger.Info(@"No update information available.");
                    return;
                }

                if (info.HasUpdate)
                {
                    var maintenanceEndDate = await Alrinor.Sprout.Branding.Product.Licensing.GetMaintenanceEndDateAsync();
                    var configuredEndDate = ConfigurationManager.AppSettings[@"MaintenanceEndDate"];
                    // When set, the configured date replaces the licensed maintenance end date.
                    // Convert.ToDateTime parses it with the current culture, and a bad value
                    // throws, which the general catch below logs, so no dialog is shown.
                    if (!string.IsNullOrEmpty(configuredEndDate))
                    {
                        logger.Info(string.Format(@"Maintenance date is {0} and configured maintenance date is {1}.", maintenanceEndDate, configuredEndDate));
                        maintenanceEndDate = Convert.ToDateTime(configuredEndDate);
                    }

                    var productUpdateVM = new ProductUpdateViewModel(info, updateLoader, maintenanceEndDate);

                    this.windowManager.ShowRadWindow(productUpdateVM,
                                                Alrinor.Sprout.ComponentModel.DialogStyle.Modal, null, false);
                }
                else
                {
                    logger.Info(@"Current version is " + info.CurrentVersion + @" and update version is " + info.LatestVersion + ".");
                }
            }
            catch (WebException webEx)
            {
                // WebException.Response is null when no response arrived, for example on a name
                // lookup or connection failure. Only a received response has a URI to report.
                logger.Warn(webEx.Response == null
                                ? @"Unable to get the update data: " + webEx.Message
                                : string.Format(@"Unable to get the data from the URL ( {0} ): {1}", webEx.Response.ResponseUri, webEx.Message));
            }
            catch (Exception ex)
            {
                // Any failure here is only logged, so startup continues without an update prompt.
                logger.Warn(ex, @"Unable to check for updates in Central while opening the Sprout.");
            }
        }
    }
}
