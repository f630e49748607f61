/*
 * Records one field change for a bulk action, keeping the technical and display field names and
 * the old and new values as text.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class BulkActionChanges
    {
        [DataMember]
        public string TechnicalFieldName { get; set; }

        [DataMember]
        public string DisplayFieldName { get; set; }

        [DataMember]
        public string OldValue { get; set; }

        [DataMember]
        public string NewValue { get; set; }
    }
}
