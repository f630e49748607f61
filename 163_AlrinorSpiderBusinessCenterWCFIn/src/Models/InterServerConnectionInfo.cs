/*
 * Gathers network diagnostics for ConfiguredHost. Each Do method runs nslookup, ping or tracert
 * through ProcessHelper with the sanitized, quoted host and stores the command output in its
 * property. On failure the method stores the exception text instead, and an empty host yields "Not
 * configured". The methods share only ConfiguredHost, so they can run in any order, and the
 * results travel as data members.
 */
using Microsoft.Win32;
using System;
using System.Runtime.Serialization;
using System.Threading;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Models
{
    [DataContract]
    public class InterServerConnectionInfo
    {
        /// <summary>
        /// Passed to tracert as /h (maximum hops) and /w (per-reply wait in milliseconds).
        /// </summary>
        private const int MaxNumberOfHops = 10;
        private const int TimeOut = 2000;

        [DataMember]
        public string ConfiguredHost { get; set; }

        [DataMember]
        public string NsLookup { get; set; }

        [DataMember]
        public string Ping { get; set; }

        [DataMember]
        public string Tracert { get; set; }

        [DataMember]
        public string TestConnect { get; set; }

        public void DoNsLookup(CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(ConfiguredHost))
            {
                NsLookup = "Not configured";
                return;
            }

            try
            {
                NsLookup = ProcessHelper.RunProcessAndGetOutput("nslookup", GetQuotedHost(), cancellationToken);
            }
            catch (Exception ex)
            {
                // A cancelled run throws OperationCanceledException from ProcessHelper, which is
                // caught here too, so the property always ends up holding a string.
                NsLookup = $"Failed to do nslookup: {ex}";
            }
        }

        public void DoPing(CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(ConfiguredHost))
            {
                Ping = "Not configured";
                return;
            }

            try
            {
                Ping = ProcessHelper.RunProcessAndGetOutput("ping", GetQuotedHost(), cancellationToken);
            }
            catch (Exception ex)
            {
                Ping = $"Failed to do ping: {ex}";
            }
        }

        public void DoTracert(CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(ConfiguredHost))
            {
                Tracert = "Not configured";
                return;
            }

            try
            {
                // With the defaults and host srv the arguments are: /h 10 /w 2000 "srv".
                Tracert = ProcessHelper.RunProcessAndGetOutput("tracert", string.Format("/h {0} /w {1} {2}", MaxNumberOfHops, TimeOut, GetQuotedHost()), cancellationToken);
            }
            catch (Exception ex)
            {
                Tracert = $"Failed to do tracert: {ex}";
            }
        }

        /// <summary>
        /// Callers check ConfiguredHost for null or empty first, so it is never null here.
        /// </summary>
        private string GetQuotedHost()
        {
            // Quotes and leading option markers are removed so the host stays a single plain argument
            var host = ConfiguredHost.Replace("\"", string.Empty).TrimStart('-', '/');
            // Example: /x"srv" loses its quotes and the leading slash and becomes "xsrv" in
            // quotes.
            return "\"" + host + "\"";
        }
    }
}
