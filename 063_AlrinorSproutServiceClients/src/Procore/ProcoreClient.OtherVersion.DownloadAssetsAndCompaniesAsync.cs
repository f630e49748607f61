/*
 * Downloads Procore asset files and lists companies, both only after confirming the client holds
 * authorization and refreshing it when it reports itself invalid. Downloads run one asset at a
 * time inside a telemetry measurement that is posted with the final outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Service.Contracts;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Alrinor.Sprout.Service.Clients.Properties;
using NLog;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreClient : IProcoreClient
    {

        public async Task<ServiceResult<bool>> DownloadAssetsAsync(IDictionary<Asset,string> assets, Func<object, bool> overwriteExistingFile, CancellationToken cancellationToken)
        {
            var client = this;
            // No authorization object means no login has happened, so both operations fail
            // immediately with the login-failed message.
            if (client.authorizationInfo == null)
                return new ServiceResult<bool>(false, true, Resource.Procore_AuthenticateLoginFailedMessage);

            if (!client.authorizationInfo.IsValid)
            {
                var authorization = await client.UpdateAuthorization(cancellationToken);
                if (!authorization.Result)
                    return new ServiceResult<bool>(false, true, Resource.Procore_AuthenticateLoginFailedMessage);
            }

            var result = true;
            var stp = ServiceTelemetryTracker.StartNew(_telemetryGroup, _telemetryType);
            // Entries with a null or empty string value are skipped without affecting the result.
            foreach (var item in assets.Where(s => !string.IsNullOrEmpty(s.Value)))
            {
                try
                {
                    // A MetaData that is not a ProcoreFileResponse throws here and is handled by
                    // the catch below as a failed download.
                    var metaData = ((ProcoreFileResponse)item.Key.MetaData).GetLastFileVersion();
                    // An asset with no URL on its last file version is skipped, not counted as a
                    // failure.
                    if (string.IsNullOrEmpty(metaData.Url))
                        continue;

                    await client.Download(metaData.Url, item.Value, overwriteExistingFile, cancellationToken);

                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    Logger.Error("Error downloading {0} ", item.Key.Name);
                    // A failure only flips the overall result; the remaining assets are still
                    // attempted.
                    result = false;
                    continue;
                }

            }
            stp.StopAndPost(result);
            // The error flag is the inverse of the result, so one failed asset out of three gives
            // (false, true).
            return new ServiceResult<bool>(result, (!result));
        }

        public async Task<ServiceResult<IEnumerable<Asset>>> GetCompaniesAsync(CancellationToken cancellationToken)
        {
            if (authorizationInfo == null)
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, Resource.Procore_AuthenticateLoginFailedMessage);

            if (!authorizationInfo.IsValid)
            {
                var authorization = await UpdateAuthorization(cancellationToken);
                if (!authorization.Result)
                    return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, authorization.ErrorMessage);
            }
            return await GetCompaniesImpl(cancellationToken);
        }
    }
}
