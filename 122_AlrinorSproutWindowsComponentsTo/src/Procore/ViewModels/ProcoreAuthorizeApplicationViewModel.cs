#region using
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using System;
using System.Windows.Navigation;
using Caliburn.Micro;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;

using Alrinor.Sprout.Workspace;
using System.Threading;
#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.Procore.ViewModels
{
    /// <summary>
    /// Screen that opens the service sign-in page, catches the redirect carrying the authorization
    /// code, and stores the granted access in the service settings.
    /// </summary>
    internal sealed class ProcoreAuthorizeApplicationViewModel : Screen
    {
        #region fields

        readonly Lazy<IProcoreClient> procoreClient;
        Uri uri;
        #endregion

        #region constructor

        public ProcoreAuthorizeApplicationViewModel()
        {
            procoreClient = ServiceProvider.Current.GetExport<IProcoreClient>();

#if OTHER_DOMAIN_VERSION
            this.DisplayImageKey = ResourceImageKeys.HubService;
#endif
            this.DisplayName = Properties.Resources.Procore_AuthorizeApplication_DisplayName;
        }
        #endregion

        public Uri Uri
        {
            get { return uri; }
            private set
            {
                uri = value;
            }
        }

        public void OnBrowserNavigating(NavigatingCancelEventArgs navigatingCancelEventArgs)
        {
            // Without a client no sign-in can finish, so navigation stops and the screen closes.
            if (procoreClient.Value == null)
            {
                navigatingCancelEventArgs.Cancel = true;
                this.CloseScreen(null);
                return;
            }

            var currentUri = navigatingCancelEventArgs.Uri;
            if (string.IsNullOrEmpty(currentUri?.AbsoluteUri))
            {
                return;
            }

            if (!currentUri.AbsoluteUri.StartsWith(procoreClient.Value.AppAuthorizationCallbackUri.AbsoluteUri))
            {
                return;
            }

            // Cancelling keeps the browser from loading the callback address; the code is taken
            // from the redirect itself.
            navigatingCancelEventArgs.Cancel = true;
            var serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();
            // The code is everything after the last '='; a callback whose final query parameter is
            // not the code would pass the wrong value.
            procoreClient.Value.Authorize(
                currentUri.AbsoluteUri.Substring(currentUri.AbsoluteUri.LastIndexOf('=') + 1),
                o =>
                {
                    // Settings are fetched inside the callback so the write starts from the
                    // current stored values.
                    var serviceSettings = serviceSettingsGovernor.GetWritableSettings();
                    serviceSettings.Procore = o;
                    serviceSettingsGovernor.Update(serviceSettings);
                },
                CancellationToken.None);
            this.CloseScreen(null);
        }


        protected override async void OnActivate()
        {
            base.OnActivate();

            if (procoreClient.Value == null)
            {
                return;
            }

            ServiceSettings currentSettings = null;
#if OTHER_DOMAIN_VERSION
            SettingGovernor.Get<ServiceSettings>(ref currentSettings);
#endif
            // Earlier access is revoked and the browser cache cleared before the sign-in page is
            // shown, so a stale session cannot sign in again silently.
            if (currentSettings?.Procore != null)
            {
                await procoreClient.Value.RevokeToken(currentSettings.Procore, CancellationToken.None);
#if OTHER_DOMAIN_VERSION
                WebBrowserUtils.ClearCache();
#endif
            }
            Uri = procoreClient.Value.GetGrantAppAuthorizationUri();
            NotifyOfPropertyChange(Properties.Resources.Procore_AuthorizeApplicationViewModel_UserMessage);
        }
    }
}
