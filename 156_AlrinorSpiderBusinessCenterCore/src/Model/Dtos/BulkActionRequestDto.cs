/*
 * Carries a bulk action request: a list of per-item details, each with an id, field values keyed
 * by name and a preview of changes, plus the action type and request type.
 */
#region

using System.Collections.Generic;

#endregion

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public class BulkActionDetails
    {
        public string Id { get; set; }
        public IDictionary<string, object> BulkActionFieldValues { get; set; }
        public IList<BulkActionChanges> BulkActionChangesPreview { get; set; }
    }

    public class BulkActionRequestDto
    {
        public IList<BulkActionDetails> BulkActionDetailsList { get; set; }

        public BulkActionType BulkActionType { get; set; }
        public BulkActionRequestType BulkActionRequestType { get; set; }
    }
}
