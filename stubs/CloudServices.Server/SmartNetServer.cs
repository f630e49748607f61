// Stand-in for the SmartNet GNSS correction service (SDC API) that SmartNetClient calls: it answers the
// diagnostics call from the sites it was given, and the sign-in's token call; it registers no client package, so
// no sign-in (and no subscription) is ever granted.
using System.Collections.Generic;
using System.Net;

namespace CloudServices.Server
{
    public sealed class SmartNetServer : StandInServer
    {
        private readonly string serverVersion;
        private readonly IList<string> siteCodes;

        public SmartNetServer(string serverVersion, IList<string> siteCodes) : base("/SdcApi/")
        {
            this.serverVersion = serverVersion;
            this.siteCodes = siteCodes;
        }

        protected override void Handle(HttpListenerContext context, string path)
        {
            if (context.Request.HttpMethod == "GET" && path == "diagnostics/status")
            {
                Reply(context, 200, new { AvailableModules = new[] { "Sites" }, AvailableSiteCount = siteCodes.Count, IsOnline = true, IsSbcConnected = true, ServerVersion = serverVersion });
                return;
            }

            if (path == "token")
            {
                // A token to sign; the registration of the signed token is refused.
                Reply(context, context.Request.HttpMethod == "GET" ? 200 : 403, context.Request.HttpMethod == "GET" ? new { Payload = System.Convert.ToBase64String(System.Guid.NewGuid().ToByteArray()) } : null);
                return;
            }

            Reply(context, 404, null);
        }
    }
}
