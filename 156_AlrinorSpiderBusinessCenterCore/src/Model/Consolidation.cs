/*
 * Carries a consolidation request as a list of order ids and its outcome as three separate order
 * id arrays.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class ConsolidationInfo
    {
        public int[] OrderIdsToConsolidate { get; set; }
    }

    public sealed class ConsolidationResult
    {
        public int[] UpdatedOrders { get; set; }
        public int[] UnchangedOrders { get; set; }
        public int[] FailedOrders { get; set; }
    }

}
