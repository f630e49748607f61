using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// One page of audit log entries; TotalCount is the count of all matches.
    /// </summary>
    public class AuditLogEntries
    {
        public IList<AuditLogModel> Entries { get; set; }
        public int TotalCount { get; set; }
    }
}
