/*
 * A serializable pair of instance facts: the repository storage type as text and an SSL flag.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class XposInstanceStatistics
    {
        [DataMember]
        public string RepositoryStorageType { get; set; }

        [DataMember]
        public bool IsSslEnabled { get; set; }
    }
}
