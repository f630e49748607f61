/*
 * Input for an aggregate report: a date range, a header, report lines, an optional user, a
 * credential, search and syntax filter criteria, and an operation id to cancel by.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Collections.Generic;

    public sealed class ReportAggregateInput
    {
        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset EndDate { get; set; }

        public string Header { get; set; }

        public IList<ReportAggregateInputLine> Lines { get; set; }

        public int? UserId { get; set; }

        public int CredentialId { get; set; }

        public string SearchCriteria { get; set; }

        public string SyntaxFilterCriteria { get; set; }

        public Guid CancellationOperationId { get; set; }
    }
}
