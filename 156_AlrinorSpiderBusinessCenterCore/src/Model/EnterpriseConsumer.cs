using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Links a credential to a subscription and service package under an owner, together with
    /// contact and NTRIP fields.
    /// </summary>
    public class EnterpriseConsumer
    {
        /// <summary>
        /// The consumer could not be created as the maximum number of consumers for the owner has been reached.
        /// </summary>
        public const string MaxConsumersReached = "MaxConsumersReached";

        /// <summary>
        /// The unique identifier of the enterprise consumer.
        /// </summary>
        [Required]
        public int Id { get; set; }

        /// <summary>
        /// The unique identifier of the credential associated with this consumer.
        /// </summary>
        public int CredentialId { get; set; }

        /// <summary>
        /// This is distinct from OwnerId below. Both are ints and are set separately.
        /// </summary>
        [Required]
        [NotForWcf]
        public int SubscriptionOwnerId { get; set; }

        /// <summary>
        /// Required has no effect on a non-nullable int, so 0 passes validation.
        /// </summary>
        [Required]
        public int ServicePackageId { get; set; }

        /// <summary>
        /// Pairs with CredentialId. Keep the id and the navigation property in step.
        /// </summary>
        [Required]
        [NotForWcf]
        public Credential Credential { get; set; }

        [Required]
        [NotForWcf]
        public Subscription Subscription { get; set; }

        /// <summary>
        /// Is the consumer allowed to use real time
        /// </summary>
        public bool ActiveForRealTime { get; set; }

        /// <summary>
        /// Is the user allowed to log in the user management interface
        /// </summary>
        public bool ActiveForUserInterface { get; set; }

        /// <summary>
        /// The unique identifier of the user associated with this consumer.
        /// </summary>
        public int OwnerId { get; set; }

        /// <summary>
        /// The name of the user for mounting points
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The password for this user
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// The mail of this user
        /// </summary>
        public string Mail { get; set; }

        /// <summary>
        /// Total Connections duration of this user
        /// </summary>
        public long Consumption { get; set; }

        /// <summary>
        /// Indicates wether this consumer is an enterprise consumer or a standard consumer.
        /// </summary>
        public bool IsEnterprise { get; set; }

        /// <summary>
        /// Subscription Id of this consumer
        /// </summary>
        public string SubscriptionId { get; set; }

        /// <summary>
        /// Indicates wether consumption data of this consumer is available or not.
        /// </summary>
        public bool IsConsumptionDataAvailable { get; set; }

        public string MobilePhone { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// This is the company name as a plain string, not the Company entity that Credential uses.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// The ntrip username of the consumer
        /// </summary>
        public string NtripUserName { get; set; }

        /// <summary>
        /// The ntrip password of the consumer
        /// </summary>
        public string NtripPassword { get; set; }
    }

    /// <summary>
    /// Holds only the fields copied from EnterpriseConsumer that the rover check reads.
    /// </summary>
    public sealed class EnterpriseConsumerRoverAuthenticationDTO
    {
        public int OwnerId { get; set; }
        public bool ActiveForRealTime { get; set; }
        public int ServicePackageId { get; set; }
        public string SubscriptionId { get; set; }
    }
}
