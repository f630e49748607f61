/*
 * Holds a date and the number of subscriptions deleted for it.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class KPIFactsDeleted
    {
        public DateTime Date { get; set; }

        public int NoOfDeletedSubscription { get; set; }
    }
}
