using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Tests;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Remoting.Mmf;
using Alrinor.Sprout.Remoting.Rpcrt4;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Mvs.Host;
using Xunit;

namespace Alrinor.Sprout.Operations.Mvs.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    /// <summary>
    /// MVS operations on an open project, through the project's history.
    /// </summary>
    public sealed class MvsOperationTests : IDisposable
    {
        readonly Workspace workspace;

        public MvsOperationTests()
        {
            PersistedTypes.UnionWith(new[] { typeof(ImageGroup), typeof(MvsProcessingResult), typeof(TransformationSet) });
            this.workspace = new Workspace();
            // The user's settings (MVS host, SfM device) live in the session's user catalog, as the program registers them.
            Sprout.Workspace.SettingGovernor.Register<UserSettings>("user");
            Assembly.Initialize();
        }

        /// <summary>The entity types that the workspace's key-value store persists (030's test workspace lists its own).</summary>
        static System.Collections.Generic.HashSet<Type> PersistedTypes =>
            (System.Collections.Generic.HashSet<Type>)typeof(FolderPersistenceProvider).GetField("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        public void Dispose()
        {
            Assembly.Uninitialize();
            this.workspace.Dispose();
        }

        /// <summary>Runs the operation on the project's history and gives the exception it ended with.</summary>
        Exception Do(IOperation operation)
        {
            IOperation done = null;
            this.workspace.Project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);
            return done?.Exception;
        }

        T Stored<T>(T entity) where T : Model.Entity
        {
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(entity);
            }

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                return unit.Get<T>().Single();
            }
        }

        [Fact]
        public void ADenseReconstructionJobIsNotQueuedForAProjectWithoutAMasterCoordinateSystem()
        {
            var imageGroup = this.Stored(new ImageGroup { Name = "Flight 1" });

            var exception = this.Do(new DenseReconstructionOperation(new ImagingSettings(), imageGroup));

            // Its images would be local files of a project with no coordinate system to hand to a compute server.
            Assert.Contains("files located on local hard disk", Assert.IsType<InvalidOperationException>(exception).Message);
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                Assert.Empty(unit.Get<MvsProcessingResult>());
            }
        }

        [Fact]
        public void ADenseReconstructionJobIsQueuedThroughTheJobClientToTheMvsHostAndItsStatusComesBack()
        {
            // The MVS host program, as its main module runs it (its bootstrapper picks that module by hidden names, and
            // under Mono the memory-mapped files it serves on don't reach another process, so it runs in this process);
            // the services are served over the memory-mapped-file transport, and a line on its console stops it.
            ServiceProvider.Current.RegisterExport<IServiceHostFactory>(new MmfServiceHostFactory());
            var host = new MvsHostModule();
            host.Initialize();
            var stop = new System.Threading.ManualResetEventSlim();
            Console.SetIn(new BlockingConsole(stop));
            var hostThread = new System.Threading.Thread(host.Execute) { IsBackground = true };
            hostThread.Start();

            // The program's domain module (074) joins the observer and the transport to this machine's host.
            ServiceProvider.Current.RegisterExport<Caliburn.Micro.IEventAggregator>(new Caliburn.Micro.EventAggregator());
            ServiceProvider.Current.RegisterExport<ITransportChannelFactory>(new RpcTransportChannelFactory());
            PendingJobResultObserver.Instance.Initialize();
            var states = new System.Collections.Concurrent.BlockingCollection<JobState>();
            EventHandler<JobStatusChangedEventArgs> changed = (s, e) =>
            {
                foreach (var status in e.Status.Values)
                {
                    states.Add(status.State);
                }
            };
            PendingJobResultObserver.Instance.JobStatusChanged += changed;
            try
            {
                var master = new TransformationSet { Name = "Local", Ellipsoid = new Ellipsoid { SemiMajorAxis = 6378137, Flattening = 1 / 298.257223563 } };
                master.MakeMaster();
                this.Stored(master);
                var imageGroup = this.Stored(new ImageGroup { Name = "Flight 1" });

                // No host name in the user's settings: the host on this machine.
                Assert.Null(this.Do(new DenseReconstructionOperation(new ImagingSettings(), imageGroup)));

                MvsProcessingResult pending;
                using (var unit = this.workspace.Project.Catalog.BeginRead())
                {
                    pending = unit.Get<MvsProcessingResult>().Single();
                }

                Assert.Equal(JobResultState.Pending, pending.State);
                var state = JobState.Unkown;
                while (state < JobState.Completed && states.TryTake(out var next, TimeSpan.FromSeconds(60)))
                {
                    state = next;
                }

                // The host's worker starts the MVS worker program (132), which refuses its parent under Mono (the Mono
                // runtime is not signed like it), so the job ends Failed; the observer reports that status back.
                Assert.Equal(JobState.Failed, state);
                Assert.Equal(JobState.Failed, PendingJobResultObserver.Instance.GetJobs(pending.JobId).Single().Status.State);
                System.IO.File.Delete(System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"mvs-{pending.JobId:N}.config"));
            }
            finally
            {
                PendingJobResultObserver.Instance.JobStatusChanged -= changed;
                PendingJobResultObserver.Instance.Uninitialize();
                stop.Set();
                hostThread.Join(TimeSpan.FromSeconds(10));
            }
        }

        /// <summary>The host's console: its line (which stops the host) comes once the test is done.</summary>
        sealed class BlockingConsole : System.IO.TextReader
        {
            readonly System.Threading.ManualResetEventSlim line;

            internal BlockingConsole(System.Threading.ManualResetEventSlim line) => this.line = line;

            public override string ReadLine()
            {
                this.line.Wait();
                return string.Empty;
            }
        }

        [Fact]
        public void AJobResultIsStoredOnlyOnceItsJobHasCompleted()
        {
            var result = this.Stored(new MvsProcessingResult { ProcessingTask = MvsProcessingTask.DenseReconstruction, State = JobResultState.Pending, ImageGroup = "g" });

            Assert.IsType<ArgumentException>(this.Do(new StoreMvsProcessingResultOperation(result)));
        }

        [Fact]
        public void UninitializingLeavesTheOperationProvidersOfOtherAssemblies()
        {
            Assembly.Uninitialize();

            // 030's delete provider for reflectors stays, and this assembly's own can be registered again.
            Assert.True(OperationProviders.TryGet(typeof(Dom.Tps.TPSReflector), out Func<DeleteContext, DeleteOperation> _));
            Assembly.Initialize();
        }

        [Fact]
        public void TheResultAssetOfAnImageGroupIsTheSameForEitherOrderOfItsIdsAndDiffersPerGroup()
        {
            var project = Utility.Base85.Encode(Guid.NewGuid());
            var group = Utility.Base85.Encode(Guid.NewGuid());

            Assert.Equal(MvsProcessingOperation.CreateProcessingResultAssetId(project, group), MvsProcessingOperation.CreateProcessingResultAssetId(group, project));
            Assert.NotEqual(MvsProcessingOperation.CreateProcessingResultAssetId(project, group), MvsProcessingOperation.CreateProcessingResultAssetId(project, Utility.Base85.Encode(Guid.NewGuid())));
        }
    }
}
