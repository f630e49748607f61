/*
 * Migration data for one product: duplicate flags for the new and old side, whether it exists on
 * the new side, its name, RTK type and format, and a list of article strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Product migrate candidate description.
    /// </summary>
    [DataContract]
    public class ProductMigrateCandidate
    {
        [DataMember]
        public bool NewHasDuplicates { get; set; }
        [DataMember]
        public bool OldHasDuplicates { get; set; }
        [DataMember]
        public bool ExistsOnNew { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string RTKType { get; set; }
        [DataMember]
        public string RTKFormat { get; set; }
        [DataMember]
        public IList<string> Articles { get; set; }
        
    }
}
