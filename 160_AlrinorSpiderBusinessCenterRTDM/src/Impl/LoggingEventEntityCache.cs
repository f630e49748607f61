/*
 * Holds up to 1000 rover events in a thread-safe queue and returns filtered copies of them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.SpiderBasics;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Keeps the latest rover logging events, oldest dropped first.
    /// </summary>
    internal class LoggingEventEntityCache : ILoggingEventEntityCache
    {
        private const int MaxEvents = 1000;
        private readonly ConcurrentQueue<SpiderRoverEventStatus> _events = new ConcurrentQueue<SpiderRoverEventStatus>();

        public void AddLoggingEvent(SpiderRoverEventStatus loggingEvent)
        {
            _events.Enqueue(loggingEvent);
            // Trims until at most MaxEvents remain; for example, the 1001st event drops the
            // oldest. The loop also stops if another thread has emptied the queue.
            while (_events.Count > MaxEvents && _events.TryDequeue(out _))
            {
            }
        }

        public IEnumerable<SpiderRoverEventStatus> GetLoggingEvents(Predicate<SpiderRoverEventStatus> filterPredicate)
        {
            // Returns a list, a snapshot, so later adds do not change it.
            return _events.Where(e => filterPredicate(e)).ToList();
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
