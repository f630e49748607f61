/*
 * Published service package: id, name, article, description, pricing, picture bytes, quota limit
 * and nested quota, restriction type, regions per subscription and a Subscribed flag.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class PublishedServicePackageDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }

        /// <summary>
        /// Lifetime and RestrictionType are each sent as ints through these wrappers. The
        /// serializer ignores the enum properties, and the casts accept any number.
        /// </summary>
        [DataMember]
        public int LifetimeNumeric
        {
            get
            {
                return (int)this.Lifetime;
            }
            set
            {
                this.Lifetime = (ServicePackageLifetime)value;
            }
        }

        [IgnoreDataMember]
        public ServicePackageLifetime Lifetime { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Pricing { get; set; }

        [DataMember]
        public byte[] Picture { get; set; }

        /// <summary>
        /// QuotaLimit is a plain long, while Quota holds the nested quota object; both are
        /// serialized.
        /// </summary>
        [DataMember]
        public long QuotaLimit { get; set; }

        [DataMember]
        public Quota Quota { get; set; }

        [DataMember]
        public int RestrictionTypeNumeric
        {
            get
            {
                return (int)this.RestrictionType;
            }
            set
            {
                this.RestrictionType = (ServicePackageRestrictionType)value;
            }
        }

        [IgnoreDataMember]
        public ServicePackageRestrictionType RestrictionType { get; set; }

        [DataMember]
        public int RegionsPerSubscription { get; set; }

        [DataMember]
        public bool Subscribed { get; set; }
    }
}
