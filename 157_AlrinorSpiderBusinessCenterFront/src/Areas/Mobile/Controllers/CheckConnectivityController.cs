/*
 * Answers a mobile client's POST with a JSON true or false saying whether an NTRIP caster at a
 * given host and port is reachable. The check runs only when UsersUtility accepts that caster for
 * the current user. It then opens a TCP connection, sends a sourcetable request and counts the
 * caster as available only when the first reply line is "SOURCETABLE 200 OK". Any exception along
 * the way yields false.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile.Controllers
{
    [Authorize]
    public sealed class CheckConnectivityController : SbcMobileControllerBase
    {
        static readonly TimeSpan NtripConnectivityCheckTimeout = TimeSpan.FromSeconds(5);

        [HttpPost]
        public async Task<ActionResult> CheckNtripCaster([FromBody] CheckConnectivityViewModel model)
        {
            bool isAvailable;
            try
            {
                // Only the caster that the user's settings (or the configured default) name is checked.
                isAvailable = UsersUtility.IsUsersNtripCaster(ApiRepository, CurrentUserId, SessionToken, model.Hostname, model.Port)
                    && await CheckNtripConnectivity(model.Hostname, model.Port);
            }
            catch (Exception)
            {
                // Lookup, connection and stream failures all report as unavailable instead of
                // producing an error response.
                isAvailable = false;
            }
            return Json(isAvailable);
        }

        internal static async Task<bool> CheckNtripConnectivity(string hostName, int? portNo)
        {
            // A missing host or port returns false without opening a socket.
            if (string.IsNullOrEmpty(hostName) || portNo == null)
            {
                return false;
            }
            try
            {
                using (var client = new TcpClient())
                {
                    var connectTask = client.ConnectAsync(hostName, (int)portNo);
                    // Wait returns after at most five seconds whether or not the connect finished;
                    // if it has not, GetStream throws on the unconnected socket and the catch
                    // turns that into false.
                    connectTask.Wait(NtripConnectivityCheckTimeout);
                    using (NetworkStream ns = client.GetStream())
                    using (var sw = new StreamWriter(ns, Encoding.ASCII))
                    {
                        // https://software.rtcm-ntrip.org/wiki/NTRIP_Sourcetable_Request
                        await sw.WriteLineAsync("GET / HTTP/1.1");
                        await sw.WriteLineAsync(string.Format(CultureInfo.InvariantCulture, "Host: {0}:{1}", hostName, portNo));
                        await sw.WriteLineAsync("User-Agent: connection_tester_sbc");
                        // The empty line ends the request headers, as HTTP-style requests require
                        // before the caster answers.
                        await sw.WriteLineAsync();
                        // StreamWriter buffers, so without this flush the request could stay
                        // unsent while the read below waits.
                        await sw.FlushAsync();

                        using (var sr = new StreamReader(ns, Encoding.ASCII))
                        {
                            string line = await sr.ReadLineAsync();
                            // The comparison ignores case; a null line from a connection closed
                            // before replying compares unequal, giving false.
                            return "SOURCETABLE 200 OK".Equals(line, StringComparison.OrdinalIgnoreCase);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
