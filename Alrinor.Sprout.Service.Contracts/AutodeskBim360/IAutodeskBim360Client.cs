/*
 * Contract of a client for a cloud document service that signs in with OAuth2. Browsing follows
 * the chain the signatures show: hubs, then projects, then top folders, then folder contents,
 * items and their versions. Each step returns Asset objects that feed the next call. Download and
 * Upload move files once assets are known.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Service.Contracts.AutodeskBim360
{
    /// <summary>
    /// Client of the BIM 360 document service: sign-in, hubs, projects, folders, items and their versions.
    /// </summary>
    public interface IAutodeskBim360Client
    {
        void Authorize(Action<IOAuth2Settings> updateOAuth2SettingsAction);

        void Authorize(IOAuth2Settings oAuth2Settings, Action<IOAuth2Settings> updateOAuth2SettingsAction);

        Task Download(Dictionary<Asset, string> assets, Func<string, bool> overwriteExistingFile, Action<string> onDownloadCompleted);

        Task<IList<Asset>> GetFolderContents(Asset folder);

        Task<IList<Asset>> GetHubProjects(Asset hub);

        Task<IList<Asset>> GetHubs();

        Task<Asset> GetItemMostRecentVersion(Asset item);

        Task<IList<Asset>> GetItemVersions(Asset item);

        Task<IList<Asset>> GetProjectTopFolders(Asset project);

        bool HasValidAuthorization();

        Task Upload(string path, Asset targetAsset);
    }
}
