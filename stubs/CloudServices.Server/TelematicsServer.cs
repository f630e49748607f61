// Stand-in for the telematics portal that TelematicsService calls: sign-in of the users it was given (a bearer token per
// sign-in), the signed-in account, the projects of a builder, the designs of a project, and new designs with their
// content. It answers only requests that carry a token it granted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CloudServices.Server
{
    public sealed class TelematicsServer : StandInServer
    {
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        public TelematicsServer() : base("/")
        {
        }

        /// <summary>
        /// The users: name, password and id.
        /// </summary>
        public List<Tuple<string, string, Guid>> Users { get; } = new List<Tuple<string, string, Guid>>();

        /// <summary>
        /// The projects: id, builder (user) id, name.
        /// </summary>
        public List<Tuple<Guid, Guid, string>> Projects { get; } = new List<Tuple<Guid, Guid, string>>();

        public List<StoredDesign> Designs { get; } = new List<StoredDesign>();

        protected override void Handle(HttpListenerContext context, string path)
        {
            string method = context.Request.HttpMethod;
            string[] s = path.TrimEnd('/').Split('/');

            if (method == "POST" && path == "login/")
            {
                JObject login = JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)));
                Tuple<string, string, Guid> user = Users.SingleOrDefault(u => u.Item1 == (string)login["username"] && u.Item2 == (string)login["password"]);
                if (user == null)
                {
                    Reply(context, 401, new { error = "invalid credentials" });
                    return;
                }

                string token = Guid.NewGuid().ToString("N");
                tokens[token] = user.Item1;
                Reply(context, 200, new { token });
                return;
            }

            string header = context.Request.Headers["Authorization"] ?? string.Empty;
            if (!header.StartsWith("Bearer ", StringComparison.Ordinal) || !tokens.TryGetValue(header.Substring(7), out string name))
            {
                Reply(context, 401, new { error = "unauthorized" });
                return;
            }

            Tuple<string, string, Guid> account = Users.Single(u => u.Item1 == name);
            if (method == "GET" && path == "me/")
            {
                Reply(context, 200, new { Id = account.Item3, Name = account.Item1 });
            }
            else if (method == "GET" && s.Length == 3 && s[0] == "builders" && s[2] == "projects")
            {
                Reply(context, 200, Projects.Where(p => p.Item2 == Guid.Parse(s[1])).Select(p => new { Id = p.Item1, Name = p.Item3 }));
            }
            else if (method == "GET" && s.Length == 3 && s[0] == "projects" && (s[2] == "data" || s[2] == "designs"))
            {
                Reply(context, 200, Designs.Where(d => d.ProjectId == Guid.Parse(s[1]) && d.Content != null).Select(d => new { d.Id, d.Name, d.Content }));
            }
            else if (method == "POST" && s.Length == 3 && s[0] == "projects" && s[2] == "designs")
            {
                JObject form = JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)));
                var design = new StoredDesign
                {
                    Id = Guid.NewGuid(),
                    ProjectId = Guid.Parse(s[1]),
                    Name = (string)form["name"],
                    Size = (long)form["size"],
                    Permissions = form["permissions"].Select(p => Guid.Parse((string)p)).ToList()
                };
                Designs.Add(design);
                Reply(context, 201, new { design.Id, design.Name });
            }
            else if (method == "PUT" && s.Length == 2 && s[0] == "designs")
            {
                StoredDesign design = Designs.Single(d => d.Id == Guid.Parse(s[1]));
                byte[] content = ReadBody(context);
                if (content.Length != design.Size)
                {
                    Reply(context, 400, new { error = "the content is not of the size registered" });
                    return;
                }

                design.Content = content;
                Reply(context, 200, null);
            }
            else
            {
                Reply(context, 404, new { error = "Unknown call " + method + " " + path });
            }
        }

        /// <summary>
        /// A design kept by the stand-in: the file registered for a project, and its content once sent.
        /// </summary>
        public sealed class StoredDesign
        {
            public Guid Id { get; set; }

            public Guid ProjectId { get; set; }

            public string Name { get; set; }

            public long Size { get; set; }

            public List<Guid> Permissions { get; set; }

            public byte[] Content { get; set; }
        }
    }
}
