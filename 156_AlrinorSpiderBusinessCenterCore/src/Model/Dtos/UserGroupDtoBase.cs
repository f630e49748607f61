namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// Fields shared by the full and the mini group DTOs. DealerId is nullable, so a group may have
    /// no dealer, while a distribution channel id is always set.
    /// </summary>
    public abstract class UserGroupDtoBase
    {/// <summary>
     /// Gets or sets the identifier.
     /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the show group in live view.
        /// </summary>
        public bool ShowGroupInLiveView { get; set; }

        /// <summary>
        /// Gets or sets the dealer identifier.
        /// </summary>
        public int? DealerId { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel identifier.
        /// </summary>
        public int DistributionChannelId { get; set; }
    }
}
