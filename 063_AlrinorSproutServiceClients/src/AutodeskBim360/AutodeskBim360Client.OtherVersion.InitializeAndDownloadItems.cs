/*
 * Restores stored OAuth2 tokens into the client's authorization state and downloads assets to
 * local paths. Initialize keeps the settings-update callback, then refreshes authorization or sets
 * up accessors. DownloadItems fetches assets one at a time and reports a folder at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Forge;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        private async void Initialize(IOAuth2Settings oAuth2Settings, Action<IOAuth2Settings> updateOAuth2SettingsAction)
        {
            updateOAuth2Settings = updateOAuth2SettingsAction;

            if (oAuth2Settings != null)
            {
                string refreshToken = oAuth2Settings.RefreshToken;

                // Both tokens must be present; otherwise no authorization info or accessors are
                // set up here.
                if (!string.IsNullOrEmpty(refreshToken) && !string.IsNullOrEmpty(oAuth2Settings.AccessToken))
                {
                    authorizationInfo = AuthorizationInfo.ToAuthorizationInfo(oAuth2Settings);
                    // Invalid authorization is refreshed first; valid authorization goes straight
                    // to building the accessors.
                    if (!authorizationInfo.IsValid) await UpdateAuthorization();
                    else InitializeAccessors();
                }
            }
        }

        public async Task DownloadItems(Dictionary<Asset, string> assets, Action<string> onDownloadCompleted,
            Func<string, bool> overwriteExistingFile = null)
        {
            // Null and empty inputs both report an empty string and start no telemetry.
            if (assets == null)
            {
                onDownloadCompleted?.Invoke(string.Empty);
                return;
            }

            if (assets.Count == 0)
            {
                onDownloadCompleted?.Invoke(string.Empty);
                return;
            }

            var telemetryDownloadProject =
                ServiceTelemetryTracker.StartNew(Resource.AUTODESK_BIM_360.TELEMETRY_DOWNLOAD_PROJECT, string.Empty);

            foreach (var asset in assets)
            {
                // Awaiting inside the loop downloads assets one after another, in dictionary
                // enumeration order.
                await Download(asset.Key, asset.Value, overwriteExistingFile);
            }

            if (onDownloadCompleted != null)
            {
                // The reported folder comes from the last entry's value, e.g. proj\model.rvt
                // yields proj.
                var asstValue = assets.Last().Value;
                onDownloadCompleted.Invoke(Path.GetDirectoryName(asstValue));
            }

            telemetryDownloadProject.StopAndPost(true);
        }
    }
}
