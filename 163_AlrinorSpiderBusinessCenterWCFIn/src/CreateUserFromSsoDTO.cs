/*
 * Input contract for creating a user from single sign-on data. Its status and privileges enums
 * travel over the wire as ints through paired wrapper properties.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class CreateUserFromSsoDTO
    {
        [DataMember]
        public string SsoNameIdentifier { get; set; }

        [DataMember]
        public string SsoUserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Only this int is serialized. Its setter casts straight to UserStatus with no range
        /// check, so a value of 7 becomes (UserStatus)7 even if that member is undefined.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get { return (int)Status; }
            set { Status = (UserStatus)value; }
        }

        /// <summary>
        /// StatusNumeric reads and writes this property, so setting either one changes both.
        /// </summary>
        [IgnoreDataMember]
        public UserStatus Status { get; set; }

        /// <summary>
        /// The same unchecked int-to-enum cast as StatusNumeric, here for UserPrivileges.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric
        {
            get { return (int)Privileges; }
            set { Privileges = (UserPrivileges)value; }
        }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }

        [DataMember]
        public int DistributionChannelId { get; set; }


    }
}
