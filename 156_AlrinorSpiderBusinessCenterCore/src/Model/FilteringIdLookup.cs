/*
 * Associates a filter Guid with one entity id and records the entry's creation time.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class FilteringIdLookup
    {
        public Guid FilterId { get; set; }

        public DateTime CreationTime { get; set; }

        public int EntityId { get; set; }
    }
}
