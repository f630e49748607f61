/*
 * Carries users listed for ES migration over WCF. Each user record holds ids, names, company,
 * dealer and sales organization, plus its subscriptions, each given by id and article name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class UserESMigration
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int SpId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string SalesOrgName { get; set; }

        [DataMember]
        public IList<UserESMigrationSubscription> Subscriptions { get; set; }
    }

    /// <summary>
    /// TotalCount is set independently of Users, so it need not equal the length of the list.
    /// </summary>
    [DataContract]
    public class UserESMigrationResult
    {
        [DataMember]
        public IList<UserESMigration> Users { get; set; }
        
        [DataMember]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// Both members are plain strings; the subscription id is not numeric here.
    /// </summary>
    [DataContract]
    public class UserESMigrationSubscription
    {
        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public string ArticleName { get; set; }
    }
}
