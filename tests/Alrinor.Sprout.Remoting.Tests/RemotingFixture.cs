/*
 * Sets up process-wide services once for the remoting tests. A service locator over an empty
 * composition container becomes the global provider. It holds a serializer-only persistence
 * provider, the memory-mapped transport and host factories, and a job worker factory that knows
 * three test workers. Ensure is guarded by a lock and a flag, so tests that call it in parallel or
 * repeatedly share one setup.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Remoting.Mmf;

namespace Alrinor.Sprout.Remoting.Tests
{
    // Gives the process what the host programs register at start: a persistence provider
    // (serializer) and the memory-mapped-file transport on both ends.
    public static class RemotingFixture
    {
        /// <summary>
        /// Lock object that serializes every call to Ensure.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// Set only after every export is registered, so a setup that throws leaves it false and
        /// the next call tries again.
        /// </summary>
        private static bool done;

        public static void Ensure()
        {
            lock (Sync)
            {
                if (done)
                {
                    return;
                }

                var locator = new ServiceLocator(new CompositionContainer(new AggregateCatalog()));
                // Installed before the exports are registered; the delegate returns this same
                // locator on every call.
                ServiceProvider.SetProvider(() => locator);
                locator.RegisterExport<IPersistenceProvider>(new SerializerOnlyProvider());
                locator.RegisterExport<ITransportChannelFactory>(new MmfTransportChannelFactory());
                locator.RegisterExport<IServiceHostFactory>(new MmfServiceHostFactory());
                // Workers are registered by type, and each one carries ExportJobWorker with the ID
                // string that a JobRequest uses to choose it.
                var workers = new JobWorkerFactory();
                workers.RegisterWorker(typeof(FailingWorker));
                workers.RegisterWorker(typeof(CompletingWorker));
                workers.RegisterWorker(typeof(WaitingWorker));
                locator.RegisterExport<IJobWorkerFactory>(workers);
                done = true;
            }
        }

        [ExportJobWorker(ID)]
        public sealed class FailingWorker : JobWorker
        {
            public const string ID = "0F4A4C55-1B8E-4C9B-8A43-7D5E2A6B9C01";

            /// <summary>
            /// Run always throws, and the queue then reports the job as Failed.
            /// </summary>
            public FailingWorker(JobQueue jobQueue, JobInfo jobInfo) : base(jobInfo, jobQueue, JobWorkerKind.Synchronous)
            {
            }

            protected override void Run(JobInfo jobInfo) => throw new InvalidOperationException("fails");
        }

        [ExportJobWorker(ID)]
        public sealed class CompletingWorker : JobWorker
        {
            public const string ID = "0F4A4C55-1B8E-4C9B-8A43-7D5E2A6B9C02";

            /// <summary>
            /// Overrides no Run, so the base JobWorker behaviour applies; the tests expect its jobs
            /// to end Completed.
            /// </summary>
            public CompletingWorker(JobQueue jobQueue, JobInfo jobInfo) : base(jobInfo, jobQueue, JobWorkerKind.Synchronous)
            {
            }
        }

        // Holds the dispatcher (synchronous workers run on its thread) until the gate opens.
        [ExportJobWorker(ID)]
        public sealed class WaitingWorker : JobWorker
        {
            public const string ID = "0F4A4C55-1B8E-4C9B-8A43-7D5E2A6B9C03";
            /// <summary>
            /// Static and shared by every WaitingWorker; once Set, it stays open for the rest of
            /// the process because nothing resets it.
            /// </summary>
            public static readonly ManualResetEventSlim Gate = new ManualResetEventSlim();

            public WaitingWorker(JobQueue jobQueue, JobInfo jobInfo) : base(jobInfo, jobQueue, JobWorkerKind.Synchronous)
            {
            }

            protected override void Run(JobInfo jobInfo) => Gate.Wait();
        }

        /// <summary>
        /// Only the serializer from PersistenceProviderBase is wanted; any request for a factory or
        /// storage services throws.
        /// </summary>
        private sealed class SerializerOnlyProvider : PersistenceProviderBase
        {
            public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path) => throw new NotSupportedException();

            public override IStorageServices GetStorageServices() => throw new NotSupportedException();
        }
    }
}
