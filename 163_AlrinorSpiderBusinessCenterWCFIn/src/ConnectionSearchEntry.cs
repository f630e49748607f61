/*
 * Data contracts for the result of a connection search. A wrapper holds one entry, and each of the
 * entry's string lists holds the values found for one field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Wrapper with a single member. A reference property left unset stays null.
    /// </summary>
    [DataContract]
    public class ConnectionSearchEntriesQueryResult
    {
        [DataMember]
        public ConnectionSearchEntry ConnectionSearchEntry { get; set; }
    }

    [DataContract]
    public class ConnectionSearchEntry
    {
        /// <summary>
        /// The names call these lists distinct, but the list type does not enforce uniqueness.
        /// </summary>
        [DataMember]
        public IList<string> SbcSubscriptionIdsDistinct { get; set; }

        [DataMember]
        public IList<string> SbcUserNamesDistinct { get; set; }

        [DataMember]
        public IList<string> SbcCredentialNamesDistinct { get; set; }

        [DataMember]
        public IList<string> NtripUserAgentsDistinct { get; set; }

        [DataMember]
        public IList<string> CompanyNamesDistinct { get; set; }
    }
}
