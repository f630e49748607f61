/*
 * Wraps an array of SubscriptionVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class SubscriptionsVM
    {
        public SubscriptionVM[] Subscriptions { get; set; }
    }
}
