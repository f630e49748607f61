namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Input for turning the selected users into an enterprise consumer.
    /// </summary>
    public class MigrateUsersToEnterpriseConsumerViewModel
    {
        /// <summary>
        /// This string value represents the selected user ids, separated by comma.
        /// Example: 1,2,3,4
        /// </summary>
        public string SelectedUserIds { get; set; }

        /// <summary>
        /// The owner of the Enterprise consumer.
        /// </summary>
        public int OwnerId { get; set; }

        /// <summary>
        /// The PackageId of the Enterprise consumer.
        /// </summary>
        public int PackageId { get; set; }
    }
}
