/*
 * Provides three asynchronous Procore queries: one for a company's projects, and two for a
 * project's folders and files, with or without a folder id. Each method runs the same guard before
 * calling its matching Impl method. With no authorization info, it returns an empty asset result
 * carrying the login-failed resource message. With authorization that is not valid, it first
 * awaits UpdateAuthorization and returns an empty result with that call's error message if the
 * refresh fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    sealed partial class ProcoreClient : IProcoreClient
    {
        #region public methods

        public async Task<ServiceResult<IEnumerable<Asset>>> GetProjectsAsync(string companyId, CancellationToken cancellationToken)
        {
            // A null authorization is never refreshed, so the caller gets the login-failed message
            // and no request is sent.
            if(this.authorizationInfo == null)
            {
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, Properties.Resource.Procore_AuthenticateLoginFailedMessage);
            }

            // Only non-null, invalid authorization triggers a refresh; valid authorization goes
            // straight to the request.
            if(!this.authorizationInfo.IsValid)
            {
                // check login
                var res = await this.UpdateAuthorization(cancellationToken);
                // A failed refresh stops the call here, so no request is sent with stale
                // authorization.
                if(res.Result == false)
                {
                    return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, res.ErrorMessage);
                }
            }

            return await this.GetProjectsImpl(companyId, cancellationToken);
        }

        public async Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFilesAsync(string projectId, CancellationToken cancellationToken)
        {
            if(this.authorizationInfo == null)
            {
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, Properties.Resource.Procore_AuthenticateLoginFailedMessage);
            }

            if(!this.authorizationInfo.IsValid)
            {
                // check login
                var res = await this.UpdateAuthorization(cancellationToken);
                if(res.Result == false)
                {
                    return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, res.ErrorMessage);
                }
            }

            // Only the project id is passed here, so the Impl overload without a folder id is
            // used.
            return await this.GetFoldersAndFilesImpl(projectId, cancellationToken);
        }

        public async Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFilesAsync(string projectId, string folderId, CancellationToken cancellationToken)
        {
            if(this.authorizationInfo == null)
            {
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, Properties.Resource.Procore_AuthenticateLoginFailedMessage);
            }

            if(!this.authorizationInfo.IsValid)
            {
                // check login
                var res = await this.UpdateAuthorization(cancellationToken);
                if(res.Result == false)
                {
                    return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, res.ErrorMessage);
                }
            }

            // The folder id is forwarded unchanged along with the project id.
            return await this.GetFoldersAndFilesImpl(projectId, folderId, cancellationToken);
        }

        #endregion
    }
}
