/*
 * Tells an Xpos caller whether the user has the kinematic and static CC products, as two plain
 * booleans.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class UserInfoForXpos
    {
        [DataMember]
        public bool HasXposCCKinematicProduct { get; set; }

        [DataMember]
        public bool HasXposCCStaticProduct { get; set; }
    }
}
