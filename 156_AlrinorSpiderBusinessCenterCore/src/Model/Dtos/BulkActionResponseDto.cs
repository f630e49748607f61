/*
 * Reports the outcome of a bulk action for one item: its id, name, status and message, plus the
 * field changes made. Each change holds a technical and a display field name with the old and new
 * values as strings.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public class BulkActionResponseDto
    {
        public BulkActionResponseDto()
        {
            //Needed for model binding when response to request is submission
        }

        public BulkActionResponseDto(string itemId, string itemName, BulkActionStatus bulkActionStatus, string actionStatusMessage,
                                     IList<BulkActionChanges> bulkActionChanges)
        {
            ItemId = itemId;
            ItemName = itemName;
            ActionStatusType = bulkActionStatus;
            ActionStatusMessage = actionStatusMessage;
            // A null change list becomes an empty list, so objects built with this constructor can
            // be enumerated without a null check; the parameterless constructor leaves the list
            // null.
            BulkActionChanges = bulkActionChanges ?? new List<BulkActionChanges>();
        }

        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string ActionStatusMessage { get; set; }
        public BulkActionStatus ActionStatusType { get; set; }
        public IList<BulkActionChanges> BulkActionChanges { get; set; }
    }

    public class BulkActionChanges
    {
        public BulkActionChanges()
        {
        }

        /// <summary>
        /// Arguments go technical name, display name, old value, new value, which differs from the
        /// assignment order, so callers should match them by name.
        /// </summary>
        public BulkActionChanges(string technicalFieldName, string displayFieldName, string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
            TechnicalFieldName = technicalFieldName;
            DisplayFieldName = displayFieldName;
        }

        public string TechnicalFieldName { get; set; }
        public string DisplayFieldName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
