/*
 * Contract of a document service client that signs in with OAuth2. Authorize starts either from
 * saved settings or from an authorization code, and both overloads hand settings to a callback.
 * GetGrantAppAuthorizationUri and AppAuthorizationCallbackUri expose the two addresses used in
 * that sign-in, and RevokeToken ends it. Browsing goes from companies to the projects of a company
 * and to the folders and files of a project, either at its top level or inside a folder. Every
 * asynchronous call is cancellable and returns a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Service.Contracts.Procore
{
    /// <summary>
    /// Client of the Procore document service: sign-in, companies, projects, folders and files.
    /// </summary>
    public interface IProcoreClient
    {
        Uri AppAuthorizationCallbackUri { get; }

        Task<ServiceResult<bool>> Authorize(IOAuth2Settings oAuth2Settings, Action<IOAuth2Settings> updateOAuth2SettingsAction, CancellationToken cancellationToken);

        Task<ServiceResult<bool>> Authorize(string authorizationCode, Action<IOAuth2Settings> updateOAuth2SettingsAction, CancellationToken cancellationToken);

        Task<ServiceResult<bool>> Download(IDictionary<Asset, string> assets, CancellationToken cancellationToken, Func<object, bool> overwriteExistingFile);

        Task<ServiceResult<IEnumerable<Asset>>> GetCompanies(CancellationToken cancellationToken);

        Task<ServiceResult<IEnumerable<Asset>>> GetProjects(string companyId, CancellationToken cancellationToken);

        Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFiles(string projectId, CancellationToken cancellationToken);

        Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFiles(string projectId, string folderId, CancellationToken cancellationToken);

        Uri GetGrantAppAuthorizationUri();

        Task<ServiceResult<bool>> RevokeToken(IOAuth2Settings oAuth2Settings, CancellationToken cancellationToken);

        Task<ServiceResult<bool>> Upload(string path, Asset asset, CancellationToken cancellationToken);
    }
}
