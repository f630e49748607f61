using RestSharp.Deserializers;

namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// A project (folder) instance of the gateway.
    /// </summary>
    public class Project
    {
        [DeserializeAs(Name = "instanceId")]
        public string Id { get; set; }

        public InstanceProperties Properties { get; set; }

        public int RepositoryFolderTypeValue { get; set; }

        public string RepositoryFolderType { get; set; }
    }
}
