/*
 * Declares two plain data holders with no logic of their own. One wraps a list of file detail
 * records, and the other carries a site's id, code, name and coordinates.
 */
namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Service.Contracts;
    using Alrinor.Sprout.Persistence;
    using RestSharp;
    using RestSharp.Authenticators;
    using Newtonsoft.Json;
    using System.Net.Http.Headers;
    using System.ServiceModel;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Marked serializable, internal and sealed, so it can be used only inside this assembly and
    /// cannot be subclassed.
    /// </summary>
    [Serializable]
    internal sealed class FileDetailResult
    {
        public List<SmartNetFileDetails> Files { get; set; }
    }

    public class MasterSiteInfo
    {
        public int SiteId { get; set; }

        public string SiteCode { get; set; }

        public string SiteName { get; set; }

        public double Longitude { get; set; }

        public double Latitude { get; set; }
    }
}
