/*
 * Contract of a web services gateway client. TryLogon takes an address, a user name, a
 * SecureString password and a federated identity flag, and IsLoggedIn reports whether a session
 * exists. Browsing goes from repositories to projects, then to subprojects or documents of a
 * project, each addressed by string ids. Every call except TryLogoff takes a cancellation token
 * and returns a ServiceResult wrapping its value.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// Client of a ProjectWise web services gateway: sign-in, repositories, projects, documents, download and upload.
    /// </summary>
    public interface IBentleyWSGClient
    {
        bool IsLoggedIn { get; }

        Task<ServiceResult<bool>> TryLogon(string url, string userName, SecureString securePassword, bool useFederatedIdentity, CancellationToken cancellationToken);

        Task TryLogoff();

        Task<ServiceResult<IEnumerable<Asset>>> GetRepositories(CancellationToken cancellationToken);

        Task<ServiceResult<IEnumerable<Asset>>> GetProjects(string repositoryId, CancellationToken cancellationToken);

        Task<ServiceResult<IEnumerable<Asset>>> GetSubProjects(string repositoryId, string projectId, CancellationToken cancellationToken);

        Task<ServiceResult<IEnumerable<Asset>>> GetDocuments(string repositoryId, string projectId, CancellationToken cancellationToken);

        Task<ServiceResult<bool>> Download(IDictionary<Asset, string> assets, CancellationToken cancellationToken, Func<object, bool> overwriteExistingFile);

        Task<ServiceResult<bool>> Upload(string path, Asset asset, CancellationToken cancellationToken);
    }
}
