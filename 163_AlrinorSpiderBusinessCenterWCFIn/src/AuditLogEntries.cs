/*
 * Carries a list of audit log records plus a separate total; nothing here ties TotalCount to
 * Entries.Count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class AuditLogEntries
    {
        [DataMember]
        public IList<AuditLogModel> Entries { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }
}
