using System;
using System.Collections.Generic;
using Autodesk.Forge;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using NLog;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    using Configuration = Autodesk.Forge.Configuration;

    internal sealed partial class AutodeskBim360Client
    {
        static AutodeskBim360Client()
        {
            Logger = LogManager.GetCurrentClassLogger();
            Scopes = new[] { Scope.DataRead, Scope.DataWrite, Scope.DataCreate };
            ThreeLeggedApi = new Lazy<ThreeLeggedApi>(() => new ThreeLeggedApi(Configuration.Default));
        }

        /// <summary>
        /// Receives the token answer of a sign-in or refresh (null when it failed).
        /// </summary>
        private delegate void AuthorizationInfoDelegate(dynamic info);

        /// <summary>
        /// Takes the tokens of a token answer, hands them to the settings callback and rebuilds the API accessors; a
        /// null answer drops the authorization.
        /// </summary>
        private void UpdateAuthorization(dynamic info)
        {
            if (info == null)
            {
                authorizationInfo = null;
                updateOAuth2Settings?.Invoke(null);
                InitializeAccessors();
                return;
            }

            authorizationInfo = new AuthorizationInfo
            {
                AccessToken = (string)info.access_token,
                RefreshToken = (string)info.refresh_token,
                ExpiresIn = (long)info.expires_in,
                Type = (string)info.token_type,
                Issued = DateTime.Now
            };
            updateOAuth2Settings?.Invoke(AuthorizationInfo.ToOAuth2Settings(authorizationInfo));
            InitializeAccessors();
        }

        /// <summary>
        /// Sets the version's storage from its answer (relationships.storage.data.id, "urn:...:os.object:bucket/.../object",
        /// split the way Upload splits a storage id); a version without one keeps no Version.
        /// </summary>
        private static void GetVersion(DynamicDictionary info, Asset asset)
        {
            string storageId = ((dynamic)info)?.relationships?.storage?.data?.id as string;
            if (string.IsNullOrEmpty(storageId))
            {
                return;
            }

            string[] subs = storageId.Split(':', '/');
            asset.Version = new AssetVersion { SourceFileKey = storageId, StorageLocation = new StorageLocation { BucketKey = subs[3], ObjectName = subs[5] } };
        }

        private void InitializeAccessors()
        {
            hubsApi = authorizationInfo != null ? new Lazy<IHubsApi>(() => new HubsApi(CreateConfiguration())) : null;
            projectsApi = authorizationInfo != null ? new Lazy<IProjectsApi>(() => new ProjectsApi(CreateConfiguration())) : null;
            foldersApi = authorizationInfo != null ? new Lazy<IFoldersApi>(() => new FoldersApi(CreateConfiguration())) : null;
            itemsApi = authorizationInfo != null ? new Lazy<IItemsApi>(() => new ItemsApi(CreateConfiguration())) : null;
            versionsApi = authorizationInfo != null ? new Lazy<IVersionsApi>(() => new VersionsApi(CreateConfiguration())) : null;
            objectsApi = authorizationInfo != null ? new Lazy<IObjectsApi>(() => new ObjectsApi(CreateConfiguration())) : null;
        }

        private Configuration CreateConfiguration() =>
            new Configuration { BasePath = Configuration.Default.BasePath, AccessToken = authorizationInfo.AccessToken };

        /// <summary>
        /// Orders the keys of a listing ("0", "1", ..., "10") by their number.
        /// </summary>
        private sealed class CustomComparer : IComparer<string>
        {
            public int Compare(string x, string y) =>
                long.TryParse(x, out long a) && long.TryParse(y, out long b) ? a.CompareTo(b) : string.CompareOrdinal(x, y);
        }
    }
}
