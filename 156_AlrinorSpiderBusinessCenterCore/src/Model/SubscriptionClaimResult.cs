/*
 * Outcome of a subscription claim: result code, any conflicting subscription id, old-owner
 * deletion flag.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class SubscriptionClaimResult
    {
        public SubscriptionClaimResultCode ResultCode { get; set; }
        public string ConflictingSubscriptionId { get; set; }
        public bool OldOwnerWasDeleted { get; set; }
    }
}
