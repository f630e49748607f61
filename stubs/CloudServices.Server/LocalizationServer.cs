// Stand-in for the regional-data localization service that LocalizationRepository calls: it signs in
// the one user it is started with (password grant) and keeps bundles and uploaded items in memory.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace CloudServices.Server
{
    public sealed class LocalizationServer : StandInServer
    {
        private const string Token = "localization-token";
        private readonly string userName;
        private readonly string password;
        private readonly List<JObject> bundles = new List<JObject>();
        private readonly Dictionary<int, JObject> items = new Dictionary<int, JObject>();

        public LocalizationServer(string userName, string password) : base("/")
        {
            this.userName = userName;
            this.password = password;
        }

        /// <summary>The archive bytes uploaded for each item id.</summary>
        public Dictionary<int, byte[]> Files { get; } = new Dictionary<int, byte[]>();

        protected override void Handle(HttpListenerContext context, string path)
        {
            string method = context.Request.HttpMethod;
            string[] segments = path.Split('/');
            if (method == "POST" && path == "token")
            {
                var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(context)));
                if (form["grant_type"] == "password" && form["username"] == userName && form["password"] == password)
                    Reply(context, 200, new { access_token = Token, token_type = "bearer" });
                else
                    Reply(context, 400, new { error = "invalid_grant" });
                return;
            }

            if (context.Request.Headers["Authorization"] != "Bearer " + Token)
            {
                Reply(context, 401, null);
                return;
            }

            lock (bundles)
            {
                if (method == "GET" && path == "api/bundles")
                {
                    Reply(context, 200, bundles);
                }
                else if (method == "POST" && path == "api/bundles")
                {
                    var bundle = JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)));
                    bundle["Id"] = bundles.Count + 1;
                    bundles.Add(bundle);
                    Reply(context, 200, bundle);
                }
                else if (method == "POST" && segments.Length == 4 && segments[0] == "api" && segments[1] == "bundles" && segments[3] == "items")
                {
                    var item = JObject.Parse(Encoding.UTF8.GetString(ReadBody(context)));
                    int id = items.Count + 1;
                    item["Id"] = id;
                    items[id] = item;
                    var bundle = bundles.First(b => (int)b["Id"] == int.Parse(segments[2]));
                    ((JArray)bundle["Items"]).Add(item);
                    Reply(context, 200, item);
                }
                else if (method == "POST" && segments.Length == 4 && segments[0] == "api" && segments[1] == "items" && segments[3] == "file")
                {
                    int id = int.Parse(segments[2]);
                    Files[id] = ReadFormPart(context, "file");
                    items[id]["DownloadUrl"] = "items/" + id + "/" + items[id]["FileName"];
                    Reply(context, 200, items[id]);
                }
                else if (method == "GET" && segments.Length == 3 && segments[0] == "api" && segments[1] == "items")
                {
                    var bundle = bundles.FirstOrDefault(b => (int)b["Id"] == int.Parse(segments[2]));
                    var item = bundle?["Items"].FirstOrDefault(i => (string)i["Name"] == context.Request.QueryString["itemName"] && (string)i["DataType"] == context.Request.QueryString["dataType"]);
                    if (item == null)
                        Reply(context, 404, null);
                    else
                        Reply(context, 200, item);
                }
                else
                {
                    Reply(context, 404, null);
                }
            }
        }
    }
}
