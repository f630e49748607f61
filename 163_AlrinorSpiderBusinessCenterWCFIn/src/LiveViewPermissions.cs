/*
 * Live view access rights. The accessible channels are sent as an int through
 * AccessibleChannelsNumeric, and two string lists hold rover usernames and credential names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class LiveViewPermissions
    {
        /// <summary>
        /// The cast accepts any int, so unknown values pass through unchanged.
        /// </summary>
        [DataMember]
        public int AccessibleChannelsNumeric
        {
            get
            {
                return (int) AccessibleChannels;
            }
            set
            {
                AccessibleChannels = (LiveViewChannels) value;
            }
        }

        [IgnoreDataMember]
        public LiveViewChannels AccessibleChannels { get; set; }

        [DataMember]
        public IList<string> RoverUsernames { get; set; }

        [DataMember]
        public IList<string> RoverCredentialNames { get; set; }
    }
}
