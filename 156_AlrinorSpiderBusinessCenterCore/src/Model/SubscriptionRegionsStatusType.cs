/*
 * Byte-backed states of a subscription's region assignment, from no regional restriction up to the
 * maximum number of regions.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum SubscriptionRegionsStatusType : byte
    {
        NoRegionalRestrictionSubscrition = 0,
        NoRegionsAssigned = 1,
        IncompleteRegionsAssigned = 2,
        /// <summary>
        /// Has no explicit value, so it takes 3, one past IncompleteRegionsAssigned.
        /// </summary>
        MaxRegionsAssigned
    }
}
