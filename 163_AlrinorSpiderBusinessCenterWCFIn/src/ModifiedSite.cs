/*
 * A Site extended with a modification type. The type is sent as an int through ModifyTypeNumeric,
 * and the serializer skips the SiteModifyType enum itself.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ModifiedSite : Site
    {
        [DataMember]
        public int ModifyTypeNumeric
        {
            get
            {
                return (int) ModifyType;
            }
            set
            {
                ModifyType = (SiteModifyType) value;
            }
        }

        [IgnoreDataMember]
        public SiteModifyType ModifyType { get; set; }
    }
}
