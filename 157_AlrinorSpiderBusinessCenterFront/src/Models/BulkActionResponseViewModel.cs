/*
 * Wraps a bulk action result DTO for display, copying its fields and adding a serial number.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class BulkActionResponseViewModel : BulkActionResponseDto
    {
        /// <summary>
        /// The stored SNo is sNo + 1, so passing index 0 shows the first item as 1.
        /// </summary>
        public BulkActionResponseViewModel(BulkActionResponseDto bulkActionResponseDto, int sNo)
        {
            SNo = sNo + 1;
            ItemId = bulkActionResponseDto.ItemId;
            ItemName = bulkActionResponseDto.ItemName;
            ActionStatusType = bulkActionResponseDto.ActionStatusType;
            ActionStatusMessage = bulkActionResponseDto.ActionStatusMessage;
            BulkActionChanges = bulkActionResponseDto.BulkActionChanges;
            ActionStatusTypeNumeric = bulkActionResponseDto.ActionStatusTypeNumeric;
        }

        /// <summary>
        /// [DataMember] opts SNo into data-contract serialization.
        /// </summary>
        [DataMember]
        public int SNo { get; set; }
    }
}
