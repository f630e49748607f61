using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Subscriptions ViewModel
    /// </summary>
    public sealed class SubscriptionsVM
    {
        /// <summary>
        /// Gets or sets the subscriptions
        /// </summary>
        public SubscriptionVM[] Subscriptions { get; set; }
    }
}
