/*
 * Lists one member of a user group for WCF with id, names, company and a status sent as an int.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class UserGroupMember
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Status is serialized only through this int. The cast on set accepts any integer, so
        /// unknown status codes survive a round trip.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get => (int)Status; 
            set => Status = (UserStatus)value;
        }

        [IgnoreDataMember]
        public UserStatus Status { get; set; }

        [DataMember]
        public string Company { get; set; }
    }
}
