/*
 * Data contract for an enterprise consumer account. It holds ids linking it to a credential, a
 * service package and an owner, along with activation flags, login and NTRIP account strings,
 * contact details and consumption data.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class EnterpriseConsumer
    {
        /// <summary>
        /// A constant string, not serialized; its text is compiled into any code that references
        /// it.
        /// </summary>
        public const string MaxConsumersReached = "MaxConsumersReached";

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public int ServicePackageId { get; set; }

        /// <summary>
        /// Two independent activation flags; either one, both or neither may be true.
        /// </summary>
        [DataMember]
        public bool ActiveForRealTime { get; set; }

        [DataMember]
        public bool ActiveForUserInterface { get; set; }
        //'OwnerId' will be set to the credential id of the user logged-in at CPC portal
        [DataMember]
        public int OwnerId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Mail { get; set; }

        /// <summary>
        /// Stored as a long and paired with the separate IsConsumptionDataAvailable flag below.
        /// </summary>
        [DataMember]
        public long Consumption { get; set; }

        [DataMember]
        public bool IsEnterprise { get; set; }

        // Denotes 'CredentialId' of the Consumer
        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public bool IsConsumptionDataAvailable { get; set; }

        [DataMember]
        public string MobilePhone { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Don't confuse this with 'Consumer.Company' - different entity!
        /// </summary>
        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// A second login pair, separate from UserName and Password above.
        /// </summary>
        [DataMember]
        public string NtripUserName { get; set; }

        [DataMember]
        public string NtripPassword { get; set; }
    }
}
