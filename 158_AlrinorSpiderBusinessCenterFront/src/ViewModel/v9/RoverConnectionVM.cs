using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel of rover connection metadata
    /// </summary>
    public sealed class RoverConnectionVM
    {
        /// <summary>
        /// Gets or sets the id of the rover connection
        /// </summary>
        [Required]
        public string ConnectionId { get; set; }

        /// <summary>
        /// Gets or sets the id of the subscription
        /// </summary>
        public string SubscriptionId { get; set; }

        /// <summary>
        /// Gets or sets the username
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the id of the network server
        /// </summary>
        public string NetworkServer { get; set; }

        /// <summary>
        /// Gets or sets an array of connection events
        /// </summary>
        public RoverConnectionEventVM[] Events { get; set; }
    }
}
