// Stand-in for the Bricsys 24/7 document service that Bricsys247Client calls: sessions (a cookie) for the users it was
// given, the projects, folders and documents it keeps, the content of a document, and new documents in a folder. It
// answers only requests that carry a session it opened.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace CloudServices.Server
{
    public sealed class Bricsys247Server : StandInServer
    {
        private readonly HashSet<string> sessions = new HashSet<string>();

        public Bricsys247Server() : base("/")
        {
        }

        public Dictionary<string, string> Users { get; } = new Dictionary<string, string>();

        public Dictionary<string, string> Projects { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The folders and documents of the projects; a null parent is a folder at the top of its project.
        /// </summary>
        public List<ProcoreEntry> Entries { get; } = new List<ProcoreEntry>();

        protected override void Handle(HttpListenerContext context, string path)
        {
            string method = context.Request.HttpMethod;
            string[] s = path.Split('/');
            string session = context.Request.Cookies["session"]?.Value;

            if (path == "session" && method == "POST")
            {
                var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(context)));
                if (!Users.TryGetValue(form["user"] ?? string.Empty, out string password) || password != form["password"])
                {
                    Reply(context, 401, new { error = "invalid credentials" });
                    return;
                }

                session = Guid.NewGuid().ToString("N");
                sessions.Add(session);
                context.Response.AppendHeader("Set-Cookie", "session=" + session + "; Path=/");
                Reply(context, 200, new { });
            }
            else if (session == null || !sessions.Contains(session))
            {
                Reply(context, 401, new { error = "no session" });
            }
            else if (path == "session" && method == "DELETE")
            {
                sessions.Remove(session);
                Reply(context, 200, new { });
            }
            else if (method == "GET" && path == "projects")
            {
                Reply(context, 200, new { items = Projects.Select(p => new { id = p.Key, name = p.Value, type = 10 }) });
            }
            else if (method == "GET" && s.Length == 3 && s[2] == "folders")
            {
                Reply(context, 200, new { items = Entries.Where(e => !e.IsFile && (s[0] == "projects" ? e.ProjectId == s[1] && e.ParentId == null : e.ParentId == s[1])).Select(e => Json(e)) });
            }
            else if (method == "GET" && s.Length == 3 && s[0] == "folders" && s[2] == "contents")
            {
                Reply(context, 200, new { items = Entries.Where(e => e.IsFile && e.ParentId == s[1]).Select(e => Json(e)) });
            }
            else if (method == "GET" && s.Length == 3 && s[0] == "documents" && s[2] == "contents")
            {
                Reply(context, 200, Entries.Single(e => e.Id == s[1]).Versions.Last(), "application/octet-stream");
            }
            else if (method == "POST" && s.Length == 3 && s[0] == "folders" && s[2] == "documents")
            {
                ProcoreEntry folder = Entries.Single(e => e.Id == s[1] && !e.IsFile);
                Entries.Add(new ProcoreEntry(folder.ProjectId, folder.Id, context.Request.QueryString["name"], ReadFormPart(context, "file")));
                Reply(context, 200, new { });
            }
            else
            {
                Reply(context, 404, new { error = "Unknown call " + method + " " + path });
            }
        }

        private static object Json(ProcoreEntry entry) => new { id = entry.Id, name = entry.Name, type = entry.IsFile ? 30 : 20 };
    }
}
