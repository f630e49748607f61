/*
 * Time series of indicator values keyed by DateTime. The values are nullable, so a date can be
 * present with no number. The NewSubscriptionsA series holds ints and the others hold doubles.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class KpiCollection
    {
        [DataMember]
        public IDictionary<DateTime, double?> ChurnRate { get; set; }

        [DataMember]
        public IDictionary<DateTime, double?> RetentionRate { get; set; }

        [DataMember]
        public IDictionary<DateTime, int?> NewSubscriptionsA { get; set; }

        [DataMember]
        public IDictionary<DateTime, double?> NewSubscriptionsP { get; set; }
    }
}
