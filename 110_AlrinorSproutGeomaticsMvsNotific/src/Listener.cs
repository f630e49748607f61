/*
 * Watches a remote job service and re-raises only selected job events to local subscribers. Start
 * builds a client factory provider and job client and subscribes to the client's created, deleted
 * and status-changed events. Each handler moves to a thread-pool task, fetches the full job
 * records by ID through the shared job client, and passes each record through Notify. Notify
 * accepts only jobs whose machine and user match the current ones, whose state is Stopped or
 * WaitForUser, and which carry an MVS task argument other than two excluded tasks. Stop, also run
 * by Dispose, unsubscribes and disposes the client before the provider.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using NLog;

namespace Alrinor.Sprout.Geomatics.Mvs.Notifications
{
    internal sealed class Listener : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public event EventHandler<JobEventArgs> JobCreated;
        public event EventHandler<JobEventArgs> JobDeleted;
        public event EventHandler<JobEventArgs> JobStatusChanged;

        /// <summary>
        /// Created in Start and kept only so Stop can dispose it after the client it produced.
        /// </summary>
        private DefaultClientFactoryProvider clientFactoryProvider;

        /// <summary>
        /// Shared by all three handlers, which query it by job ID from background tasks.
        /// </summary>
        private IJobClient jobClient;

        #region IDisposable Members

        public void Dispose()
        {
            // Since Stop nulls both fields, a second Dispose or a Dispose after Stop does nothing
            // further.
            Stop();
        }

        #endregion

        public void Start(string serviceHostUrl, NetworkCredential networkCredential)
        {
            // The polling interval is set here, before the provider creates the job client.
            clientFactoryProvider = new DefaultClientFactoryProvider(serviceHostUrl, networkCredential)
            {
                JobPollingInterval = TimeSpan.FromSeconds(45.0)
            };

            jobClient = (IJobClient) clientFactoryProvider.JobClientFactory.CreateClient();

            jobClient.JobCreated += JobClientOnJobCreated;
            jobClient.JobDeleted += JobClientOnJobDeleted;
            jobClient.JobStatusChanged += JobClientOnJobStatusChanged;
        }

        public void Stop()
        {
            // These null checks make a call before Start, or a repeated call, do nothing.
            if (jobClient != null)
            {
                // Handlers are detached before disposal so this instance gets no further callbacks
                // from the client.
                jobClient.JobCreated -= JobClientOnJobCreated;
                jobClient.JobDeleted -= JobClientOnJobDeleted;
                jobClient.JobStatusChanged -= JobClientOnJobStatusChanged;
                jobClient.Dispose();
                jobClient = null;
            }

            if (clientFactoryProvider != null)
            {
                clientFactoryProvider.Dispose();
                clientFactoryProvider = null;
            }
        }

        /// <summary>
        /// Each check returns false on the first mismatch, so true means every condition held; null
        /// or any object that is not an IJob also yields false.
        /// </summary>
        private static bool Notify(object job)
        {
            if (job is IJob typedJob)
            {
                if (!string.Equals(
                    typedJob.MachineName,
                    Environment.MachineName,
                    StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                if (!string.Equals(
                    (string) typedJob.UserName,
                    Environment.UserName,
                    StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                // Checked before the cast below, so a job without a status is rejected rather than
                // read.
                if (typedJob.Status == null)
                {
                    return false;
                }

                var state = ((IJobStatus) typedJob.Status).State;
                // Example: a job whose state is neither Stopped nor WaitForUser is rejected here
                // even if machine and user match.
                if (state != JobState.Stopped && state != JobState.WaitForUser)
                {
                    return false;
                }

                var arguments = typedJob.Arguments;
                if (arguments == null)
                {
                    return false;
                }

                // Jobs without the MVS task-type entry are not MVS processing jobs for this filter
                // and are skipped.
                if (!arguments.ContainsKey(Constants.MvsProcessingTaskType))
                {
                    return false;
                }

                var task = (MvsProcessingTask) arguments[Constants.MvsProcessingTaskType];

                // These two task kinds are filtered out even when every other condition matches.
                if (task == MvsProcessingTask.OrthoMosaicBundle)
                {
                    return false;
                }

                if (task == MvsProcessingTask.ExportPlanarization)
                {
                    return false;
                }
                
                return true;
            }

            return false;
        }

        private void JobClientOnJobCreated(object sender, JobCreatedEventArgs args)
        {
            // FirstOrDefault gives null when the lookup returns no job, and Notify then rejects
            // it, so no event is raised.
            Task.Run(
                () =>
                    {
                        var job = jobClient.GetJobs(new[] { args.JobId }).FirstOrDefault();
                        if (!Notify(job))
                        {
                            return;
                        }

                        Logger.Debug(() => string.Format("Job created: {0}", job.Id));

                        JobCreated?.Invoke(this, new JobEventArgs(job));
                    });
        }

        private void JobClientOnJobDeleted(object sender, JobDeletedEventArgs args)
        {
            Task.Run(
                () =>
                    {
                        // Same lookup as for creation, so a deleted job is reported only if the
                        // service still returns its record.
                        var job = jobClient.GetJobs(new[] { args.JobId }).FirstOrDefault();
                        if (!Notify(job))
                        {
                            return;
                        }

                        Logger.Debug(() => string.Format("Job deleted: {0}", job.Id));

                        JobDeleted?.Invoke(this, new JobEventArgs(job));
                    });
        }

        private void JobClientOnJobStatusChanged(object sender, JobStatusChangedEventArgs args)
        {
            Task.Run(
                () =>
                    {
                        // Only IDs whose new state value is at or above Stopped are fetched, which
                        // relies on the enum's numeric order; lower states are dropped before any
                        // lookup.
                        var jobs = jobClient.GetJobs(
                            args.Status
                                .Where(kv => (int) kv.Value.State >= (int) JobState.Stopped)
                                .Select(kv => kv.Key)
                                .ToArray())
                            .ToList();

                        // Nothing to report when no status entry passed the state filter or the
                        // lookup returned no jobs.
                        if (jobs.Count <= 0)
                        {
                            return;
                        }

                        // Each job is filtered on its own, so one batch can raise several events
                        // or none.
                        foreach (var job in jobs)
                        {
                            if (!Notify(job))
                            {
                                continue;
                            }

                            // The lambda defers formatting until debug logging is actually
                            // enabled.
                            Logger.Debug(
                                () => string.Format("Job status changed: {0} - {1}", job.Id, job.Status.State));

                            JobStatusChanged?.Invoke(this, new JobEventArgs(job));
                        }
                    });
        }
    }
}
