/*
 * Contract of a document service client that signs in with a plain user name and password;
 * TryLogon and TryLogoff report success as a bool. Browsing goes from projects to the folders of a
 * project, the subfolders of a folder and the documents of a folder, all by string ids and all
 * cancellable. Download and Upload move files for known assets.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Contracts.Bricsys247
{
    /// <summary>
    /// Client of the Bricsys 24/7 document service: log on and off, projects, folders, documents.
    /// </summary>
    public interface IBricsys247Client
    {
        Task Download(Dictionary<Asset, string> assets, CancellationToken cancellationToken, Func<string, bool> overwriteExistingFile);

        Task<List<Asset>> GetDocuments(string folderId, CancellationToken cancellationToken);

        Task<List<Asset>> GetFolders(string projectId, CancellationToken cancellationToken);

        Task<List<Asset>> GetProjects(CancellationToken cancellationToken);

        Task<List<Asset>> GetSubFolders(string folderId, CancellationToken cancellationToken);

        Task<bool> TryLogoff();

        Task<bool> TryLogon(string user, string password);

        Task Upload(string path, Asset asset, CancellationToken cancellationToken);
    }
}
