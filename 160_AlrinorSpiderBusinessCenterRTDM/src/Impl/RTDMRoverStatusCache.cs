/*
 * Keeps the latest update event for each rover job in a concurrent dictionary keyed by JobID. The
 * dictionary is shared by the rover event processor and a cleanup timer. UpdateRover applies
 * update, connection-end and connection-alive events. A System.Timers timer started by Start calls
 * CleanupCache every check interval; it drops entries not refreshed within the disconnect timeout
 * and raises RoverCleanedFromCache for each one. Both intervals are read from configuration, with
 * defaults of one and ten minutes.
 */
using System;
using System.Linq;
using System.Timers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Microsoft.Extensions.Configuration;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    public sealed class RTDMRoverStatusCache : IRTDMRoverStatusCache, IRTDMProcessComponent
    {
        private readonly ConcurrentDictionary<Guid, RTDMRoverStatusCacheEntry> _rovers;
        private readonly TimeSpan _disconnectTimeout;
        private readonly TimeSpan _cleanupCheckInterval;

        public static readonly TimeSpan DefaultCleanupCheckInterval = TimeSpan.FromMinutes(1);
        public static readonly TimeSpan DefaultDisconnectTimeout = TimeSpan.FromMinutes(10);

        private Timer _cleanupTimer;


        public RTDMRoverStatusCache(IConfiguration configuration)
        {
            // The configuration binder parses TimeSpan strings, so a value of 00:05:00 gives a
            // five-minute timeout; a missing key falls back to the default.
            _disconnectTimeout = configuration.GetValue<TimeSpan>("SBC:RTDM:DisconnectTimeout", DefaultDisconnectTimeout);
            _cleanupCheckInterval = configuration.GetValue<TimeSpan>("SBC:RTDM:CleanupCheckInterval", DefaultCleanupCheckInterval);

            _rovers = new ConcurrentDictionary<Guid, RTDMRoverStatusCacheEntry>();
        }

        public void Start()
        {
            StartCleanupTimer();
        }

        public void Stop()
        {
            StopCleanupTimer();
        }


        // RTDMRoverStatusCache ---------------------------------------------------------------------- 

        public IEnumerable<RTDMRoverUpdateEvent> Rovers => _rovers.Values.Select(v => v.UpdateEvent).ToArray();
        public int RoverCount => _rovers.Count;

        /// <summary>
        /// Keeps one entry per JobID. An update replaces the entry and restarts its timeout, and a
        /// connection-end removes it. An alive event refreshes an existing entry and is ignored
        /// when the job is unknown. Any other event type changes nothing.
        /// </summary>
        public void UpdateRover(RTDMRoverEvent roverEvent)
        {
            switch (roverEvent)
            {
                case RTDMRoverUpdateEvent updateEvent:
                    _rovers[updateEvent.JobID] = new RTDMRoverStatusCacheEntry(updateEvent);
                    break;

                case RTDMRoverConnectionEndEvent _:
                    _rovers.TryRemove(roverEvent.JobID, out _);
                    break;

                case RTDMRoverConnectionAliveEvent _:

                    if (_rovers.TryGetValue(roverEvent.JobID, out var entry))
                    {
                        entry.KeepAlive(roverEvent.EventTime);
                    }
                    break;
            }
        }

        /// <summary>
        /// A second call does nothing while a timer exists. The timer keeps its default auto-reset,
        /// so Elapsed fires repeatedly on thread-pool threads, and CleanupCache can run at the same
        /// time as UpdateRover.
        /// </summary>
        public void StartCleanupTimer()
        {
            if (_cleanupTimer != null)
            {
                return;
            }

            _cleanupTimer = new Timer
            {
                Interval = _cleanupCheckInterval.TotalMilliseconds,
            };

            _cleanupTimer.Elapsed += (sender, args) => CleanupCache();

            _cleanupTimer.Start();
        }

        public void StopCleanupTimer()
        {
            if (_cleanupTimer == null)
            {
                return;
            }

            _cleanupTimer.Stop();
            _cleanupTimer.Dispose();
            _cleanupTimer = null;
        }

        /// <summary>
        /// Removing from a ConcurrentDictionary while enumerating it does not throw. Example: with
        /// a ten-minute timeout and one-minute checks, an entry refreshed at minute 0 is still kept
        /// at minute 10 and removed at the first check after that, by about minute 11. The entry is
        /// removed before the event is raised, so handlers no longer find it in the cache.
        /// </summary>
        public void CleanupCache()
        {
            foreach (var roverToCheckKV in _rovers)
            {
                var roverToCheck = roverToCheckKV.Value;

                // check if rover has been alive in the last X minutes and if not remove it from the cache
                if (DateTime.UtcNow - roverToCheck.CreateDate > _disconnectTimeout)
                {
                    _rovers.TryRemove(roverToCheckKV.Key, out _);
                    OnRoverConnectionEndByCacheCleanup(roverToCheck.UpdateEvent);
                }
            }
        }

        /// <summary>
        /// Removes every entry, working from a snapshot, and raises RoverCleanedFromCache for each
        /// one regardless of its age.
        /// </summary>
        public void ClearCache()
        {
            var rovers = _rovers.ToArray();
            foreach (var roverToCheckKV in rovers)
            {
                var roverToCheck = roverToCheckKV.Value;
                _rovers.TryRemove(roverToCheckKV.Key, out _);
                OnRoverConnectionEndByCacheCleanup(roverToCheck.UpdateEvent);
            }
        }

        public RTDMRoverUpdateEvent GetRoverByJobID(Guid jobId)
        {
            return _rovers.TryGetValue(jobId, out var entry) ? entry.UpdateEvent : null;
        }

        public event Action<RTDMRoverUpdateEvent> RoverCleanedFromCache;

        private void OnRoverConnectionEndByCacheCleanup(RTDMRoverUpdateEvent e)
        {
            RoverCleanedFromCache?.Invoke(e);
        }

        /// <summary>
        /// CreateDate holds the UTC time of the last update or keep-alive for the job, and cleanup
        /// measures age from it.
        /// </summary>
        private sealed class RTDMRoverStatusCacheEntry
        {
            public DateTime CreateDate { get; private set; }

            public RTDMRoverUpdateEvent UpdateEvent { get; }


            public RTDMRoverStatusCacheEntry(RTDMRoverUpdateEvent updateEvent)
            {
                CreateDate = DateTime.UtcNow;
                UpdateEvent = updateEvent;
            }

            /// <summary>
            /// Also overwrites EventTime on the stored update event object itself, so anything
            /// holding a reference to it, such as an array from Rovers, sees the new time.
            /// </summary>
            public void KeepAlive(DateTime eventTime)
            {
                // we don't get a rover event, but the sbc informs us about a connection alive event
                // in a timely manner that must correspond with our rover state
                CreateDate = DateTime.UtcNow;
                UpdateEvent.EventTime = eventTime;
            }
        }
    }
}
