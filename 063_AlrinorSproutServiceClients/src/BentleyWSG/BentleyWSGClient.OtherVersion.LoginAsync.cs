/*
 * Signs in to a server by configuring the shared REST client with either a federated authenticator
 * or HTTP basic credentials, then checks that repositories and at least one repository's projects
 * can be listed. A nested continuation turns an asset-list HTTP response into a completed service
 * result and posts its telemetry outcome.
 */
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.BentleyWSG.Contracts;
using Alrinor.Sprout.Telemetry.Contracts;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    internal sealed partial class BentleyWSGClient : IBentleyWSGClient
    {
        /// <summary>
        /// Login counts as successful only when repositories are listed and one of them returns its
        /// projects without errors.
        /// </summary>
        public async Task<ServiceResult<bool>> LoginAsync(string url, string userName, SecureString securePassword, bool useFederatedIdentity, CancellationToken cancellationToken)
        {
            // This initial result is what is returned when an exception is caught, when there are
            // no repositories, or when no repository's projects load.
            ServiceResult<bool> result = new ServiceResult<bool>(false, true, (string)null);

            try
            {
                // The flag is raised during the attempt, and every exit path below sets it again.
                IsLoggedIn = true;

                this.useFederatedIdentity = useFederatedIdentity;

                IAuthenticator authenticator = null;

                if (this.useFederatedIdentity)
                {
                    ServiceResult<IAuthenticator> authenticatorResult = await GetConnectionClientAuthenticator(cancellationToken);

                    if (authenticatorResult.HasErrors)
                    {
                        IsLoggedIn = false;

                        return new ServiceResult<bool>(false, authenticatorResult.ErrorMessage);
                    }

                    authenticator = authenticatorResult.Result;
                }
                else
                {
                    // Copies the secure password into a plain string so it can be given to the
                    // basic authenticator and the stored header.
                    string password = new NetworkCredential(string.Empty, securePassword).Password;

                    authenticator = new HttpBasicAuthenticator(userName?.Trim(), password);

                    // Stores a Base64 UTF-8 form of the trimmed user name, a value from the string
                    // table, and the password.
                    basicAuthHeader = Convert.ToBase64String(Encoding.UTF8.GetBytes(userName?.Trim() + StringTable.IntegerConverter.qZdWvqGMnV(20420) + password));
                }

                // Throws when the URL is null or not absolute; the catch below then returns the
                // initial result.
                restClient.BaseUrl = new Uri(url?.Trim(), UriKind.Absolute);

                restClient.Authenticator = authenticator;

                // Passes CancellationToken.None, so the repository listing cannot be cancelled by
                // the caller.
                ServiceResult<IEnumerable<Asset>> repositoriesResult = await GetRepositories(CancellationToken.None);

                if (repositoriesResult.HasErrors)
                {
                    result = new ServiceResult<bool>(false, repositoriesResult.ErrorMessage);
                }
                else
                {
                    // Stops at the first repository whose projects load; a failed repository moves
                    // on to the next.
                    foreach (Asset repository in repositoriesResult.Result)
                    {
                        ServiceResult<IEnumerable<Asset>> projectResult = await GetProjects(repository.RepositoryId, cancellationToken);

                        if (!projectResult.HasErrors)
                        {
                            result = new ServiceResult<bool>(true, (string)null);

                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            // Makes the logged-in flag match the outcome that is returned.
            IsLoggedIn = !result.HasErrors;

            return result;
        }

        private sealed partial class AssetListContinuation
        {
            internal void HandleResponse(IRestResponse r)
            {
                // Any status other than 200 is reported as a login failure with an empty asset
                // list.
                if (r.StatusCode == HttpStatusCode.OK)
                {
                    List<BentleyWSGInstanceObjectResult> instances = Context.Client.deserializer.Deserialize<BentleyWSGInstanceObjectResultList>(r).Instances;

                    // Each deserialized instance becomes an Asset through the context's ToAsset
                    // mapping.
                    List<Asset> assets = instances.Select(Context.ToAsset).ToList();

                    tracker.StopAndPost(true);

                    ResultSource.SetResult(new ServiceResult<IEnumerable<Asset>>(assets, (string)null));
                }
                else
                {
                    tracker.StopAndPost(false);

                    ResultSource.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), Resource.BentleyWSG_AuthenticateLoginMessage));
                }
            }
        }
    }
}
