/*
 * Groups the events of one rover connection under a required ConnectionId. Subscription id and
 * user name are optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RoverConnectionVM
    {
        [Required]
        public String ConnectionId { get; set; }
        public String SubscriptionId { get; set; }
        public String Username { get; set; }
        public RoverConnectionEventVM[] Events { get; set; }
    }
}
