using RestSharp.Deserializers;

namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// A document instance of the gateway.
    /// </summary>
    public class Document
    {
        [DeserializeAs(Name = "instanceId")]
        public string Id { get; set; }

        public InstanceProperties Properties { get; set; }
    }
}
