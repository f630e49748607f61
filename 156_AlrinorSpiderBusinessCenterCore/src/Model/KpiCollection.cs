/*
 * Groups four date-keyed series whose values are nullable, so a date can carry no figure.
 * NewSubscriptionsA holds whole counts.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class KpiCollection
    {
        public IDictionary<DateTime, double?> ChurnRate { get; set; }
        public IDictionary<DateTime, double?> RetentionRate { get; set; }
        public IDictionary<DateTime, int?> NewSubscriptionsA { get; set; }
        public IDictionary<DateTime, double?> NewSubscriptionsP { get; set; }
    }
}
