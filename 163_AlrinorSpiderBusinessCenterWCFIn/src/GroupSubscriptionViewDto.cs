/*
 * Most detailed subscription view: everything in the overview plus the package lifetime. The
 * lifetime is sent as an int through LifetimeNumeric, and the serializer ignores the enum
 * property.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class GroupSubscriptionViewDto : GroupSubscriptionOverviewDto
    {
        [DataMember]
        public int LifetimeNumeric
        {
            get
            {
                return (int)Lifetime;
            }
            set
            {
                Lifetime = (ServicePackageLifetime)value;
            }
        }

        [IgnoreDataMember]
        public ServicePackageLifetime Lifetime { get; set; }
    }
}
