// Stand-in for a ProjectWise web services gateway (the repositories, projects and documents service that
// BentleyWSGClient calls): it keeps the repositories, projects and documents it is given or sent, and
// accepts the basic sign-in of the one password it was started with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace CloudServices.Server
{
    public sealed class BentleyWsgServer : StandInServer
    {
        private readonly string authorization;
        private readonly Dictionary<string, string> repositories = new Dictionary<string, string>();

        public BentleyWsgServer(string password) : base("/ws/")
        {
            // Only an empty user name with this password signs in, whereas the gateway checks the
            // user's own credentials.
            authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(":" + password));
        }

        public List<WsgInstance> Projects { get; } = new List<WsgInstance>();

        public List<WsgInstance> Documents { get; } = new List<WsgInstance>();

        public void AddRepository(string id, string label) => repositories[id] = label;

        protected override void Handle(HttpListenerContext context, string path)
        {
            if (context.Request.Headers["Authorization"] != authorization)
            {
                Reply(context, 401, new { errorMessage = "Not signed in" });
                return;
            }

            string[] segments = path.Split('/');
            string filter = context.Request.QueryString["$filter"] ?? string.Empty;
            // The $filter is never evaluated; its quoted values are read by position, where the
            // gateway applies the whole expression.
            string[] quoted = Regex.Matches(filter, "'([^']*)'").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            bool get = context.Request.HttpMethod == "GET";

            if (get && path == "Repositories")
            {
                Reply(context, 200, new { instances = repositories.Select(r => new { instanceId = r.Key, properties = new { Label = r.Value } }) });
            }
            else if (get && segments.Length == 3 && segments[2] == "PW_WSG.Project")
            {
                string parent = filter.Contains("ParentFolder/$id") ? quoted[0] : null;
                Reply(context, 200, Instances(Projects.Where(p => p.Repository == segments[1] && p.ParentId == parent)));
            }
            else if (get && segments.Length == 3 && segments[2] == "PW_WSG.Document")
            {
                string name = filter.Contains("-like") ? quoted[0] : null;
                string project = quoted.Last();
                Reply(context, 200, Instances(Documents.Where(d => d.Repository == segments[1] && d.ParentId == project && (name == null || d.Name == name))));
            }
            else if (get && segments.Length == 4 && segments[2] == "PW_WSG.Document")
            {
                WsgInstance document = Documents.Single(d => d.Id == segments[3]);
                Reply(context, 200, document.Content, "application/octet-stream");
            }
            else if (!get && segments.Length == 3 && segments[2] == "PW_WSG.Document")
            {
                JObject properties = (JObject)JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)))["instance"]["properties"];
                var document = new WsgInstance(segments[1], Guid.NewGuid().ToString(), (string)properties["FileName"] ?? (string)properties["Name"], (string)properties["ParentFolder"]?["Id"]);
                Documents.Add(document);
                Reply(context, 201, new { changedInstance = new { change = "Created", instanceAfterChange = new { instanceId = document.Id } } });
            }
            else if (!get && segments.Length == 6 && segments[4] == "Content" && segments[5] == "$file")
            {
                Documents.Single(d => d.Id == segments[3]).Content = ReadFormPart(context, "$file");
                Reply(context, 200, new { changedInstance = new { change = "Modified" } });
            }
            else
            {
                Reply(context, 404, new { errorMessage = "Unknown call " + path });
            }
        }

        private static object Instances(IEnumerable<WsgInstance> instances) =>
            new { instances = instances.Select(i => new { instanceId = i.Id, properties = new { FileName = i.Name } }).ToList() };
    }
}
