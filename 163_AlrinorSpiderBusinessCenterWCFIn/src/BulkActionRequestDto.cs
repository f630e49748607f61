/*
 * Wraps a batch of bulk action items together with the kind of action and the kind of request to
 * perform.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class BulkActionRequestDto
    {
        [DataMember]
        public IList<BulkActionDetails> BulkActionDetailsList { get; set; }

        /// <summary>
        /// Both enums travel as ints, and the setters cast without checks, so an unknown number
        /// survives a round trip unchanged.
        /// </summary>
        [DataMember]
        public int BulkActionTypeNumeric { get { return (int)BulkActionType; } set { BulkActionType = (BulkActionType)value; } }

        [IgnoreDataMember]
        public BulkActionType BulkActionType { get; set; }

        [DataMember]
        public int BulkActionRequestTypeNumeric { get { return (int)BulkActionRequestType; } set { BulkActionRequestType = (BulkActionRequestType)value; } }

        [IgnoreDataMember]
        public BulkActionRequestType BulkActionRequestType { get; set; }
    }
}
