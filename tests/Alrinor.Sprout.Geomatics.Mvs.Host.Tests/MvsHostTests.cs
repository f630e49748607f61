/*
 * Runs against hosted job and asset services shared through HostFixture. An MVS
 * dense-reconstruction job is followed through status events to its end, and a check-double job is
 * polled until it completes. A file is also uploaded to an asset, downloaded and compared, and
 * then the asset is deleted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Remoting.Jobs;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Mvs.Host.Tests
{
    public class MvsHostTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture fixture;

        public MvsHostTests(HostFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void MvsJobRunsInWorkerAndReportsItsEndToTheClient()
        {
            using (var client = this.fixture.Clients.JobClientFactory.CreateClient())
            {
                // Status events come from the client's handler rather than the test thread, so
                // states are queued in a BlockingCollection and taken with timeouts.
                var states = new BlockingCollection<JobState>();
                var request = new JobRequest(MvsProcessingJobWorkers.ID.Default)
                {
                    Arguments = new Dictionary<string, object> { { MvsProcessingJobWorkers.Arguments.ProcessingTask, MvsProcessingTask.DenseReconstruction } }
                };
                IJob job = null;
                client.JobStatusChanged += (s, e) =>
                {
                    // Events that arrive before EnqueueJob returns and sets job are dropped, as
                    // are events for other jobs.
                    if (job != null && e.Status.TryGetValue(job.Id, out var status))
                    {
                        states.Add(status.State);
                    }
                };

                job = client.EnqueueJob(request);

                Assert.True(states.TryTake(out var state, TimeSpan.FromSeconds(20)));
                // Keeps taking states until one reaches Completed or a later state such as Failed,
                // or until 20 s pass with no event.
                while (state < JobState.Completed && states.TryTake(out var next, TimeSpan.FromSeconds(20)))
                {
                    state = next;
                }

                // The job reached its worker, which starts the MVS worker program (132) beside the
                // host. Under Mono that program refuses to run, because its parent process (the
                // Mono runtime) is not signed like it, and exits with -1, so the job fails.
                Assert.Equal(JobState.Failed, state);
                Assert.Equal(JobState.Failed, client.GetJob(job.Id).Status.State);
                // Removes the per-job configuration file left in the temp folder.
                File.Delete(Path.Combine(Path.GetTempPath(), $"mvs-{job.Id:N}.config"));
            }
        }
    
        [Fact]
        public void CheckDoubleJobCompletesWhenNoOtherJobWorksOnTheAsset()
        {
            using (var client = this.fixture.Clients.JobClientFactory.CreateClient())
            {
                // A fresh asset id ensures no other job works on the same asset.
                var job = client.EnqueueJob(new JobRequest(CheckDoubleJobWorker.ID) { AssetId = Guid.NewGuid() });
                Assert.Equal(JobState.Completed, WaitForEnd(client, job.Id));
            }
        }

        [Fact]
        public void AssetFileUploadsAndDownloadsThroughTheAssetService()
        {
            // 150000 bytes of a pattern that repeats every 251 bytes, so any lost or misplaced
            // byte fails the comparison.
            var content = Enumerable.Range(0, 150000).Select(i => (byte)(i % 251)).ToArray();
            var client = this.fixture.Clients.AssetClientFactory.CreateClient();
            var asset = client.CreateAsset();
            var file = asset.FileCreate("images/dense.bin", FileMode.Create);
            file.Upload(new MemoryStream(content));

            var download = Path.GetTempFileName();
            try
            {
                client.GetAsset(asset.Id).GetFile("images/dense.bin").Download(download);
                Assert.Equal(content, File.ReadAllBytes(download));
                // Looking the file up by id must report the uploaded length as well.
                Assert.Equal(content.Length, client.GetAsset(asset.Id).GetFile(file.Id).FileSize);
            }
            finally
            {
                File.Delete(download);
                client.AssetDelete(asset.Id);
            }

            Assert.False(client.AssetExists(asset.Id));
        }

        private static JobState WaitForEnd(IJobClient client, Guid id)
        {
            var state = JobState.Unkown;
            // Polls every 50 ms for at most 200 rounds, about 10 s, and returns the last state
            // seen even if the job has not finished.
            for (var i = 0; i < 200 && state < JobState.Completed; i++)
            {
                Thread.Sleep(50);
                state = client.GetJob(id).Status.State;
            }

            return state;
        }
    }
}
