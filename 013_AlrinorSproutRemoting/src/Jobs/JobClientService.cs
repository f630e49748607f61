/*
 * Serves remote job calls from a JobQueue it creates and disposes, and relays every queue event to
 * the registered mailslots. Batch calls run each id through Collect, so an answer holds only the
 * ids the queue answered. Event handling copies the mailslot names under their lock, writes
 * outside it, and drops any name whose write fails or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Remoting.Mailslots;
using NLog;

namespace Alrinor.Sprout.Remoting.Jobs
{
    /// <summary>
    /// The host side of <see cref="IJobClientService"/>: answers the batch calls from its job queue
    /// and pushes the queue's events to the mailslots that clients registered.
    /// </summary>
    public sealed class JobClientService : IJobClientService, IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Names match case-insensitively, so "Slot" and "slot" are one registration; the set is
        /// its own lock.
        /// </summary>
        private readonly HashSet<string> mailslots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public JobClientService()
        {
            this.Queue = new JobQueue();
            // One handler serves all three events and forwards their event args unchanged.
            this.Queue.JobCreated += this.OnQueueEvent;
            this.Queue.JobDeleted += this.OnQueueEvent;
            this.Queue.JobStatusChanged += this.OnQueueEvent;
        }

        public RpcHostInfo HostInfo
        {
            // A new RpcHostInfo is created on every read.
            get { return RpcHostInfo.Create(); }
        }

        public JobQueue Queue { get; }

        public Dictionary<Guid, JobStatus> CancelJobs(params Guid[] ids)
        {
            return Collect(ids, this.Queue.CancelJob);
        }

        public void DeleteJobs(params Guid[] ids)
        {
            // Null ids delete nothing.
            foreach (var id in ids ?? Array.Empty<Guid>())
            {
                this.Queue.DeleteJob(id);
            }
        }

        public void Dispose()
        {
            // Unsubscribing first means events raised while the queue is disposed are not sent to
            // mailslots.
            this.Queue.JobCreated -= this.OnQueueEvent;
            this.Queue.JobDeleted -= this.OnQueueEvent;
            this.Queue.JobStatusChanged -= this.OnQueueEvent;
            this.Queue.Dispose();
        }

        public JobInfo EnqueueJob(JobRequest jobRequest)
        {
            return this.Queue.EnqueueJob(jobRequest);
        }

        public Dictionary<string, object> GetJobResults(Guid id)
        {
            return this.Queue.GetJobResults(id);
        }

        /// <summary>
        /// No ids (null or empty) gives every job of the queue.
        /// </summary>
        public Dictionary<Guid, JobInfo> GetJobs(params Guid[] ids)
        {
            if (ids == null || ids.Length == 0)
            {
                return this.Queue.GetJobs().ToDictionary(job => job.Id);
            }

            return Collect(ids, this.Queue.GetJob);
        }

        public Dictionary<Guid, JobStatus> GetJobStatus(params Guid[] ids)
        {
            return Collect(ids, this.Queue.GetJobStatus);
        }

        public bool JobExists(Guid id)
        {
            return this.Queue.ContainsJob(id);
        }

        public Dictionary<Guid, JobStatus> KillJobs(params Guid[] ids)
        {
            return Collect(ids, this.Queue.KillJob);
        }

        public void RegisterMailslot(string mailslotName)
        {
            lock (this.mailslots)
            {
                // Adding a name twice keeps one entry, so a single UnregisterMailslot removes it.
                this.mailslots.Add(mailslotName);
            }
        }

        public Dictionary<Guid, JobStatus> ResumeJobs(params Guid[] ids)
        {
            return Collect(ids, this.Queue.ResumeJob);
        }

        public Dictionary<Guid, JobStatus> SuspendJobs(params Guid[] ids)
        {
            return Collect(ids, this.Queue.SuspendJob);
        }

        public void UnregisterMailslot(string mailslotName)
        {
            lock (this.mailslots)
            {
                // Removing an unknown name does nothing.
                this.mailslots.Remove(mailslotName);
            }
        }

        /// <summary>
        /// One entry per id that the queue answers; ids it answers with null are left out.
        /// </summary>
        private static Dictionary<Guid, T> Collect<T>(IEnumerable<Guid> ids, Func<Guid, T> action)
            where T : class
        {
            var result = new Dictionary<Guid, T>();
            // Null ids give an empty result; a repeated id calls the action again, and its last
            // non-null answer wins.
            foreach (var id in ids ?? Enumerable.Empty<Guid>())
            {
                var value = action(id);
                if (value != null)
                {
                    result[id] = value;
                }
            }

            return result;
        }

        /// <summary>
        /// A mailslot that can't be written to (its client is gone, or there are no mailslots on
        /// this system) is dropped; its client still polls.
        /// </summary>
        private void OnQueueEvent(object sender, EventArgs eventArgs)
        {
            string[] names;
            lock (this.mailslots)
            {
                // Writing from a copy keeps the lock free during slow writes and lets
                // UnregisterMailslot change the set during the loop.
                names = this.mailslots.ToArray();
            }

            foreach (var name in names)
            {
                bool written;
                try
                {
                    written = MailslotClient.Write<EventArgs>(name, eventArgs);
                }
                catch (Exception e)
                {
                    Logger.Debug(e, "Mailslot {0} not written", name);
                    written = false;
                }

                // A false return and an exception both unregister the name, so no further events
                // go to it until it registers again.
                if (!written)
                {
                    this.UnregisterMailslot(name);
                }
            }
        }
    }
}
