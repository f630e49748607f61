using System.Collections.Generic;
using RestSharp.Deserializers;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// A reserved upload: its id, and the address and form fields that the file content is posted with.
    /// </summary>
    internal sealed class ProcoreUploadResponse
    {
        [DeserializeAs(Name = "uuid")]
        public string UploadUuid { get; set; }

        public string Url { get; set; }

        public Dictionary<string, string> Fields { get; set; }
    }
}
