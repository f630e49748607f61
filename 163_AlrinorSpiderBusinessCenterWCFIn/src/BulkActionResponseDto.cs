/*
 * Reports the outcome of a bulk action for one item: its id and name, a status with a message, and
 * the changes applied.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class BulkActionResponseDto
    {
        [DataMember]
        public string ItemId { get; set; }

        [DataMember]
        public string ItemName { get; set; }

        [DataMember]
        public string ActionStatusMessage { get; set; }

        /// <summary>
        /// The status crosses the wire as its int; reading ActionStatusNumeric after setting
        /// ActionStatusType returns that same number.
        /// </summary>
        [DataMember]
        public int ActionStatusTypeNumeric { get { return (int)ActionStatusType; } set { ActionStatusType = (BulkActionStatus)value; } }

        [IgnoreDataMember]
        public BulkActionStatus ActionStatusType { get; set; }

        [DataMember]
        public IList<BulkActionChanges> BulkActionChanges { get; set; }
    }
}
