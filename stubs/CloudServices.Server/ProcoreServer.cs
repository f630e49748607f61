// Stand-in for the Procore document service that ProcoreClient calls: OAuth2 token grants for the one
// application and authorization code it was started with, companies, projects, folders and files it keeps,
// and the upload of file content. It answers only requests that carry a token it granted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CloudServices.Server
{
    public sealed class ProcoreServer : StandInServer
    {
        private readonly string clientId;
        private readonly string clientSecret;
        private readonly string authorizationCode;
        private readonly HashSet<string> accessTokens = new HashSet<string>();
        private readonly HashSet<string> refreshTokens = new HashSet<string>();
        private readonly Dictionary<string, byte[]> uploads = new Dictionary<string, byte[]>();

        public ProcoreServer(string clientId, string clientSecret, string authorizationCode) : base("/")
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            this.authorizationCode = authorizationCode;
        }

        public Dictionary<long, string> Companies { get; } = new Dictionary<long, string>();

        /// <summary>
        /// The projects: id, company id, name.
        /// </summary>
        public List<Tuple<long, long, string>> Projects { get; } = new List<Tuple<long, long, string>>();

        /// <summary>
        /// The folders and files of the projects; a null parent is the project's root folder.
        /// </summary>
        public List<ProcoreEntry> Entries { get; } = new List<ProcoreEntry>();

        protected override void Handle(HttpListenerContext context, string path)
        {
            string method = context.Request.HttpMethod;
            string projectId = context.Request.QueryString["project_id"];
            string[] segments = path.Split('/');

            if (method == "POST" && path == "oauth/token")
            {
                Token(context, JObject.Parse(Encoding.UTF8.GetString(ReadBody(context))));
            }
            else if (method == "POST" && segments[0] == "upload")
            {
                uploads[segments[1]] = ReadFormPart(context, "file");
                Reply(context, 204, null);
            }
            else if (!accessTokens.Contains((context.Request.Headers["Authorization"] ?? string.Empty).Replace("Bearer ", string.Empty)))
            {
                Reply(context, 401, new { errors = "Unauthorized" });
            }
            else if (method == "GET" && path == "vapid/companies")
            {
                Reply(context, 200, Companies.Select(c => new { id = c.Key, name = c.Value, is_active = true }).ToList());
            }
            else if (method == "GET" && path == "vapid/projects")
            {
                long companyId = long.Parse(context.Request.QueryString["company_id"]);
                Reply(context, 200, Projects.Where(p => p.Item2 == companyId).Select(p => new { id = p.Item1, name = p.Item3 }).ToList());
            }
            else if (method == "GET" && segments[0] == "vapid" && segments[1] == "folders")
            {
                string folderId = segments.Length > 2 ? segments[2] : null;
                Reply(context, 200, Folder(projectId, folderId));
            }
            else if (method == "POST" && path == "vapid/folders")
            {
                JToken folder = JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)))["folder"];
                var entry = new ProcoreEntry(projectId, (string)folder["parent_id"], (string)folder["name"], null);
                Entries.Add(entry);
                Reply(context, 201, new { id = entry.Id, name = entry.Name, is_file = false });
            }
            else if (method == "POST" && segments.Length == 4 && segments[3] == "uploads")
            {
                string uuid = Guid.NewGuid().ToString("N");
                Reply(context, 201, new { uuid, url = new Uri(BaseUri, "upload/" + uuid).AbsoluteUri, fields = new Dictionary<string, string> { { "key", uuid } } });
            }
            else if (method == "POST" && path == "vapid/files")
            {
                JToken file = JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)))["file"];
                var entry = new ProcoreEntry(projectId, (string)file["parent_id"], (string)file["name"], uploads[(string)file["upload_uuid"]]);
                Entries.Add(entry);
                Reply(context, 201, FileJson(entry));
            }
            else if (method == "PATCH" && segments.Length == 3 && segments[1] == "files")
            {
                ProcoreEntry entry = Entries.Single(e => e.Id == segments[2]);
                entry.Versions.Add(uploads[(string)JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)))["file"]["upload_uuid"]]);
                Reply(context, 200, FileJson(entry));
            }
            else if (method == "GET" && segments[0] == "content")
            {
                ProcoreEntry entry = Entries.Single(e => e.Id == segments[1]);
                Reply(context, 200, entry.Versions[int.Parse(segments[2]) - 1], "application/octet-stream");
            }
            else
            {
                Reply(context, 404, new { errors = "Unknown call " + method + " " + path });
            }
        }

        private void Token(HttpListenerContext context, JObject grant)
        {
            bool granted = (string)grant["client_id"] == clientId && (string)grant["client_secret"] == clientSecret &&
                           ((string)grant["grant_type"] == "authorization_code" ? (string)grant["code"] == authorizationCode : refreshTokens.Remove((string)grant["refresh_token"] ?? string.Empty));
            if (!granted)
            {
                Reply(context, 401, new { error = "invalid_grant" });
                return;
            }

            string access = Guid.NewGuid().ToString("N");
            string refresh = Guid.NewGuid().ToString("N");
            accessTokens.Add(access);
            refreshTokens.Add(refresh);
            Reply(context, 200, new { access_token = access, refresh_token = refresh, token_type = "bearer", expires_in = 7200 });
        }

        private object Folder(string projectId, string folderId)
        {
            ProcoreEntry folder = folderId == null ? null : Entries.Single(e => e.Id == folderId);
            var children = Entries.Where(e => e.ProjectId == projectId && e.ParentId == folderId).ToList();
            return new
            {
                id = folderId ?? "root",
                name = folder?.Name ?? "Documents",
                has_children = children.Count > 0,
                folders = children.Where(e => !e.IsFile).Select(e => new { id = e.Id, name = e.Name, has_children = Entries.Any(c => c.ParentId == e.Id) }).ToList(),
                files = children.Where(e => e.IsFile).Select(FileJson).ToList()
            };
        }

        private object FileJson(ProcoreEntry entry) => new
        {
            id = entry.Id,
            name = entry.Name,
            size = entry.Versions.Last().Length,
            file_versions = entry.Versions.Select((content, index) => new { number = index + 1, size = content.Length, url = new Uri(BaseUri, $"content/{entry.Id}/{index + 1}").AbsoluteUri }).ToList()
        };
    }
}
