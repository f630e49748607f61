namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A subscription that was activated while a user or group subscription was added or changed.
    /// </summary>
    public class ActivatedSubscriptionDetails
    {
    }
}
