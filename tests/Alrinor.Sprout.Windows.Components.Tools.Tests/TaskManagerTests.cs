using System;
using System.Linq;
using System.Threading;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Remoting.Mmf;
using Alrinor.Sprout.Windows.Components.Tools.TaskManager.ViewModels;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.Tools.Tests
{
    public class TaskManagerTests
    {
        /// <summary>
        /// The task manager lists the jobs of the job service on this machine and suspends and resumes a running one
        /// through its context menu's command (its context menu items are WPF command sources, so not under Mono).
        /// </summary>
        [WpfFact]
        public void TaskManager_ListsTheServiceJobs_AndSuspendsAndResumesOne()
        {
            WithRunningJob((service, id) =>
            {
                var taskManager = new TaskManagerViewModel<JobViewModel>();

                taskManager.LoadDataAsync().Wait();

                var job = Assert.Single(taskManager.Jobs);
                Assert.Equal("Dense cloud", job.JobName);
                taskManager.SelectedJobs.Add(job);
                taskManager.ExecuteActionCommand.Execute(JobAction.Suspend);
                Assert.True(WaitFor(service, id, JobState.Suspended));
                taskManager.ExecuteActionCommand.Execute(JobAction.Resume);
                Assert.True(WaitFor(service, id, JobState.Running));
            });
        }

        /// <summary>
        /// A job of the job service, as the task manager shows it, is suspended and resumed on the service.
        /// </summary>
        [Fact]
        public void JobViewModel_SuspendsAndResumesTheServiceJob()
        {
            WithRunningJob((service, id) =>
            {
                var job = JobViewModel.Create<JobViewModel>(PendingJobResultObserver.Instance.GetJobClient().GetJobs(null).Single());

                job.ExecuteAction(JobAction.Suspend).Wait();
                Assert.True(WaitFor(service, id, JobState.Suspended));
                job.ExecuteAction(JobAction.Resume).Wait();
                Assert.True(WaitFor(service, id, JobState.Running));
            });
        }

        /// <summary>
        /// Serves the job service on this machine in this process (as the MVS host serves its job queue), starts the pending
        /// job result observer as the domain module does, and has a job running in it.
        /// </summary>
        static void WithRunningJob(Action<JobClientService, Guid> test)
        {
            using (var workspace = new TempWorkspace())
            {
                ServiceProvider.Current.RegisterExport<ITransportChannelFactory>(new MmfTransportChannelFactory());
                var workers = new JobWorkerFactory();
                workers.RegisterWorker(typeof(WaitingWorker));
                ServiceProvider.Current.RegisterExport<IJobWorkerFactory>(workers);
                var rpcHost = new RpcHost(m => null);
                using (var service = new JobClientService())
                {
                    rpcHost.TryRegisterServiceInstance(ServiceMetadata.Create<IJobClientService>(), Guid.Empty, service);
                    var host = new MmfServiceHostFactory().CreateServiceHost(new ServiceEndpoint(DefaultClientFactoryProvider.SID, null, null), new ServiceOptions(), rpcHost.HandleRequest);
                    host.Start();
                    Alrinor.Sprout.Workspace.SettingGovernor.Register<UserSettings>("user");
                    PendingJobResultObserver.Instance.Initialize();
                    WaitingWorker.Done.Reset();
                    try
                    {
                        var request = new JobRequest(WaitingWorker.ID) { JobName = "Dense cloud", Arguments = new System.Collections.Generic.Dictionary<string, object>() };
                        var id = PendingJobResultObserver.Instance.GetJobClient().EnqueueJob(request).Id;
                        Assert.True(WaitFor(service, id, JobState.Running));
                        test(service, id);
                    }
                    finally
                    {
                        PendingJobResultObserver.Instance.Uninitialize();
                        host.Stop();
                        WaitingWorker.Done.Set();
                    }
                }
            }
        }

        static bool WaitFor(JobClientService service, Guid id, JobState state)
        {
            for (int i = 0; i < 100 && service.Queue.GetJobStatus(id).State != state; i++)
            {
                Thread.Sleep(100);
            }

            return service.Queue.GetJobStatus(id).State == state;
        }

        /// <summary>A job type whose worker runs on its own thread until the test is done.</summary>
        [ExportJobWorker(ID)]
        public sealed class WaitingWorker : JobWorker
        {
            public const string ID = "7D1B3F0A-52C4-4E8B-9A61-3C2E5F7B8D10";

            internal static readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public WaitingWorker(JobQueue jobQueue, JobInfo jobInfo) : base(jobInfo, jobQueue, JobWorkerKind.AsynchronousThread)
            {
            }

            protected override void Run(JobInfo jobInfo) => Done.Wait(TimeSpan.FromSeconds(60));
        }
    }
}
