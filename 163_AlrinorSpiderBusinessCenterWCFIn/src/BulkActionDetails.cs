/*
 * Describes one item in a bulk action: its id, the field values to apply keyed by name, and a
 * preview of the resulting changes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class BulkActionDetails
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public IDictionary<string, object> BulkActionFieldValues { get; set; }

        [DataMember]
        public IList<BulkActionChanges> BulkActionChangesPreview { get; set; }
    }
}
