using System;
using System.Linq;
using Alrinor.Sprout.Remoting.Jobs;

namespace Alrinor.Sprout.Geomatics.Mvs.Host
{
    /// <summary>
    /// Checks a job's asset for double processing: the job completes when no other unfinished
    /// job works on the same asset, and fails when one does.
    /// </summary>
    [ExportJobWorker(ID)]
    public sealed class CheckDoubleJobWorker : JobWorker
    {
        public const string ID = "6D1F0C4B-5E39-4C1A-9B57-2F4E8A0D7C31";

        public CheckDoubleJobWorker(JobQueue jobQueue, JobInfo jobInfo)
            : base(jobInfo, jobQueue, JobWorkerKind.Synchronous)
        {
        }

        protected override void Run(JobInfo jobInfo)
        {
            var other = this.JobQueue.GetJobs().FirstOrDefault(job => job.Id != jobInfo.Id
                && job.AssetId == jobInfo.AssetId
                && job.Status.State >= JobState.Submitted
                && job.Status.State <= JobState.Suspended);
            if (other != null)
            {
                throw new InvalidOperationException($"Asset {jobInfo.AssetId} is already being processed by job {other.Id}.");
            }
        }
    }
}
