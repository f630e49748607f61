// Stand-in for the BIM 360 (Autodesk Forge) data service that AutodeskBim360Client calls: refresh-token grants for the
// one application and refresh token it was started with, hubs, projects, folders and files it keeps, storage objects and
// new versions, and the download of stored files. It answers only requests that carry a token it granted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace CloudServices.Server
{
    public sealed class Bim360Server : StandInServer
    {
        private readonly string clientId;
        private readonly string clientSecret;
        private readonly HashSet<string> accessTokens = new HashSet<string>();
        private readonly HashSet<string> refreshTokens = new HashSet<string>();
        private readonly Dictionary<string, byte[]> objects = new Dictionary<string, byte[]>();

        public Bim360Server(string clientId, string clientSecret, string refreshToken) : base("/")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            refreshTokens.Add(refreshToken);
        }

        public Dictionary<string, string> Hubs { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The projects: id, hub id, name.
        /// </summary>
        public List<Tuple<string, string, string>> Projects { get; } = new List<Tuple<string, string, string>>();

        /// <summary>
        /// The folders and files of the projects; a null parent is a top folder.
        /// </summary>
        public List<ProcoreEntry> Entries { get; } = new List<ProcoreEntry>();

        protected override void Handle(HttpListenerContext context, string path)
        {
            string method = context.Request.HttpMethod;
            string[] s = path.Split('/').Select(Uri.UnescapeDataString).ToArray();

            if (method == "POST" && path == "authentication/v1/refreshtoken")
            {
                Token(context, HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(context))));
            }
            else if (!accessTokens.Contains((context.Request.Headers["Authorization"] ?? string.Empty).Replace("Bearer ", string.Empty)))
            {
                Reply(context, 401, new { developerMessage = "Unauthorized" });
            }
            else if (method == "GET" && path == "project/v1/hubs")
            {
                Reply(context, 200, new { data = Hubs.Select(h => new { type = "hubs", id = h.Key, attributes = new { name = h.Value } }) });
            }
            else if (method == "GET" && s.Length == 5 && s[4] == "projects")
            {
                Reply(context, 200, new { data = Projects.Where(p => p.Item2 == s[3]).Select(p => new { type = "projects:autodesk.bim360:Project", id = p.Item1, attributes = new { name = p.Item3 } }) });
            }
            else if (method == "GET" && s.Length == 5 && s[4] == "topFolders")
            {
                Reply(context, 200, new { data = Entries.Where(e => e.ProjectId == s[3] && e.ParentId == null).Select(Json) });
            }
            else if (method == "GET" && s.Length == 7 && s[6] == "contents")
            {
                Reply(context, 200, new { data = Entries.Where(e => e.ProjectId == s[3] && e.ParentId == s[5]).Select(Json) });
            }
            else if (method == "GET" && s.Length == 7 && s[4] == "items")
            {
                ProcoreEntry item = Entries.Single(e => e.Id == s[5]);
                var versions = item.Versions.Select((content, index) => VersionJson(item, index)).ToList();
                Reply(context, 200, s[6] == "tip" ? (object)new { data = versions.Last() } : new { data = versions });
            }
            else if (method == "GET" && path.StartsWith("oss/v2/files/", StringComparison.Ordinal))
            {
                // The processing state and the download link of a stored file (its key is the storage id).
                string[] key = Uri.UnescapeDataString(path.Substring(13, path.LastIndexOf('/') - 13)).Split(':', '/');
                bool stored = key.Length == 6 && objects.ContainsKey(key[3] + "/" + key[5]);
                Reply(context, stored ? 200 : 404, stored ? (path.EndsWith("/status", StringComparison.Ordinal) ? (object)new { status = "complete" } : new { status = "complete", result = true }) : new { developerMessage = "No file " + path });
            }
            else if (method == "GET" && s.Length == 6 && s[2] == "buckets" && objects.ContainsKey(s[3] + "/" + s[5]))
            {
                Reply(context, 200, objects[s[3] + "/" + s[5]], "application/octet-stream");
            }
            else if (method == "POST" && s.Length == 5 && s[4] == "storage")
            {
                Reply(context, 201, new { data = new { type = "objects", id = "urn:local:os.object:wip/objects/" + Guid.NewGuid().ToString("N") } });
            }
            else if (method == "PUT" && s.Length == 6 && s[2] == "buckets")
            {
                objects[s[3] + "/" + s[5]] = ReadBody(context);
                Reply(context, 200, new { bucketKey = s[3], objectKey = s[5] });
            }
            else if (method == "POST" && s.Length == 5 && s[4] == "versions")
            {
                NewVersion(context, s[3], (JObject)JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)))["data"]);
            }
            else
            {
                Reply(context, 404, new { developerMessage = "Unknown call " + method + " " + path });
            }
        }

        private void Token(HttpListenerContext context, System.Collections.Specialized.NameValueCollection grant)
        {
            if (grant["client_id"] != clientId || grant["client_secret"] != clientSecret || grant["grant_type"] != "refresh_token" ||
                !refreshTokens.Remove(grant["refresh_token"] ?? string.Empty))
            {
                Reply(context, 401, new { developerMessage = "invalid_grant" });
                return;
            }

            string access = Guid.NewGuid().ToString("N");
            string refresh = Guid.NewGuid().ToString("N");
            accessTokens.Add(access);
            refreshTokens.Add(refresh);
            // expires_in is reported, but granted access tokens stay valid for the server's whole
            // lifetime, unlike the service, whose tokens lapse after that many seconds.
            Reply(context, 200, new { access_token = access, refresh_token = refresh, token_type = "Bearer", expires_in = 3600 });
        }

        /// <summary>
        /// Adds a version with the uploaded storage object: to the target item, or as a new item of the target folder.
        /// </summary>
        private void NewVersion(HttpListenerContext context, string projectId, JObject data)
        {
            string targetId = (string)data["relationships"]["target"]["data"]["id"];
            string storageId = (string)data["relationships"]["storage"]["data"]["id"];
            string[] parts = storageId.Split(':', '/');
            byte[] content = objects[parts[3] + "/" + parts[5]];
            ProcoreEntry target = Entries.Single(e => e.Id == targetId);
            // A folder target gets a new item here, while the data service creates items through
            // its items endpoint and takes only an item as a version's target.
            if (target.IsFile)
            {
                target.Versions.Add(content);
            }
            else
            {
                target = new ProcoreEntry(projectId, target.Id, (string)data["attributes"]["name"], content);
                Entries.Add(target);
            }

            Reply(context, 201, new { data = VersionJson(target, target.Versions.Count - 1) });
        }

        private static object Json(ProcoreEntry entry) =>
            new { type = entry.IsFile ? "items" : "folders", id = entry.Id, attributes = new { name = entry.Name, displayName = entry.Name } };

        /// <summary>
        /// A version with its storage object (kept under the bucket "wip").
        /// </summary>
        private object VersionJson(ProcoreEntry item, int index)
        {
            string objectName = item.Id + "-" + (index + 1);
            objects["wip/" + objectName] = item.Versions[index];
            return new
            {
                type = "versions",
                id = item.Id + "?version=" + (index + 1),
                attributes = new { name = item.Name, versionNumber = index + 1, storageSize = item.Versions[index].Length },
                relationships = new { storage = new { data = new { type = "objects", id = "urn:local:os.object:wip/objects/" + objectName } } }
            };
        }
    }
}
