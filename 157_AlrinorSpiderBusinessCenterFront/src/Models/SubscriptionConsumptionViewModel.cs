/*
 * Identifies one subscription's consumption entry by an index and a subscription id, with a
 * nullable quota code.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class SubscriptionConsumptionViewModel
    {
        public int           Index { get; set; }
        public QuotaCode?          QuotaCode { get; set; }
        public string        SubscriptionId { get; set; }
    }
}
