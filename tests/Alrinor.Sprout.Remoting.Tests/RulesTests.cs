/*
 * Checks remoting rules without a real transport. It covers endpoint health as calls through a
 * switchable channel start failing, and how DefaultClientFactoryProvider splits a URL into local
 * or server and port. It also covers parent and child rules in JobQueue, and RpcUpload sending a
 * stream that returns short reads. The switchable channel hands request bytes straight to an
 * RpcHost, so a proxy call still serializes, dispatches and answers. WaitForEnd polls until a
 * job's state is Completed or later in enum order, or until about four seconds pass.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using Alrinor.Sprout.Remoting.Jobs;
using Xunit;

namespace Alrinor.Sprout.Remoting.Tests
{
    public class RulesTests
    {
        [Fact]
        public void EndpointTurnsDieingAfterAFailureOnceHealthy()
        {
            RemotingFixture.Ensure();
            // The RpcHost is given a delegate that answers null for any argument; the
            // JobClientService is then registered under Guid.Empty.
            var rpcHost = new RpcHost(m => null);
            rpcHost.TryRegisterServiceInstance(ServiceMetadata.Create<IJobClientService>(), Guid.Empty, new JobClientService());
            var channels = new SwitchableChannelFactory(rpcHost);
            var factory = new RpcProxyFactory(channels);
            var endpoint = new ServiceEndpoint(Guid.NewGuid(), "server", "1");
            var proxy = factory.CreateProxy<IJobClientService>(new ServiceIdentity(new ServiceAddress(ServiceMetadata.Create<IJobClientService>(), endpoint), Guid.Empty), null);

            // The first call succeeds, so the endpoint is marked Healthy.
            Assert.False(proxy.JobExists(Guid.NewGuid()));
            Assert.Equal(ServiceEndpointHealth.Healthy, factory.GetServiceEndpointHealth(endpoint));

            // From here every Send throws WebException. The proxy wraps it in
            // ServiceUnavailableException, and this first failure of a Healthy endpoint reports
            // Dieing.
            channels.Failing = true;
            var error = Assert.Throws<ServiceUnavailableException>(() => proxy.JobExists(Guid.NewGuid()));
            Assert.Equal(ServiceEndpointHealth.Dieing, error.Health);
            Assert.IsType<WebException>(error.InnerException);
        }

        [Theory]
        [InlineData("LocalHost", true, null, null)]
        [InlineData("", true, null, null)]
        [InlineData("127.0.0.1:9000", false, null, null)]
        [InlineData("mvs-server:8080", false, "mvs-server", "8080")]
        public void ClientFactoryProviderTellsLocalFromRemoteHosts(string url, bool isLocal, string server, string port)
        {
            RemotingFixture.Ensure();
            using (var provider = new DefaultClientFactoryProvider(url))
            {
                Assert.Equal(isLocal, provider.IsLocal);
                Assert.Equal(server, provider.EndPoint.Server);
                Assert.Equal(port, provider.EndPoint.Endpoint);
                Assert.Equal(new Guid(DefaultClientFactoryProvider.SID), provider.EndPoint.Id);
            }
        }

        [Fact]
        public void SubJobOfFailedParentIsCanceledAndOfCompletedParentRuns()
        {
            RemotingFixture.Ensure();
            using (var queue = new JobQueue())
            {
                // The orphan's parent fails, so the queue cancels the orphan instead of running
                // it. The child of the completed parent runs normally.
                var failed = queue.EnqueueJob(new JobRequest(RemotingFixture.FailingWorker.ID));
                var orphan = queue.EnqueueJob(new JobRequest(RemotingFixture.CompletingWorker.ID) { Parent = failed.Id });
                var completed = queue.EnqueueJob(new JobRequest(RemotingFixture.CompletingWorker.ID));
                var child = queue.EnqueueJob(new JobRequest(RemotingFixture.CompletingWorker.ID) { Parent = completed.Id });

                Assert.Equal(JobState.Canceled, WaitForEnd(queue, orphan.Id));
                Assert.Equal(JobState.Failed, queue.GetJobStatus(failed.Id).State);
                Assert.Equal(JobState.Completed, WaitForEnd(queue, child.Id));

                // Only jobs that have not started can be canceled.
                Assert.Null(queue.CancelJob(child.Id));
            }
        }

        [Fact]
        public void JobsDeletedWhileQueuedLeaveTheQueueAndCancelTheirSubJobs()
        {
            RemotingFixture.Ensure();
            using (var queue = new JobQueue())
            {
                // The waiting worker holds the dispatcher, so the jobs queued after it stay
                // queued. The loop waits up to about four seconds for it to reach Running.
                var busy = queue.EnqueueJob(new JobRequest(RemotingFixture.WaitingWorker.ID));
                for (var i = 0; i < 200 && queue.GetJobStatus(busy.Id).State < JobState.Running; i++)
                    Thread.Sleep(20);

                var parent = queue.EnqueueJob(new JobRequest(RemotingFixture.CompletingWorker.ID));
                var child = queue.EnqueueJob(new JobRequest(RemotingFixture.CompletingWorker.ID) { Parent = parent.Id });
                var canceled = queue.EnqueueJob(new JobRequest(RemotingFixture.CompletingWorker.ID));
                // A queued job is canceled and deleted, and then a queued parent is deleted. Its
                // still-queued child must end Canceled once the dispatcher is released.
                queue.CancelJob(canceled.Id);
                queue.DeleteJob(canceled.Id);
                queue.DeleteJob(parent.Id);
                // Lets the dispatcher go on; the gate stays open afterwards.
                RemotingFixture.WaitingWorker.Gate.Set();

                Assert.Equal(JobState.Canceled, WaitForEnd(queue, child.Id));
            }
        }

        [Fact]
        public void UploadSendsAStreamThatReadsInShortPieces()
        {
            // The fixed seed gives the same 150000 bytes on every run, far more than one 1000-byte
            // read, so the upload must read many times.
            var data = new byte[150000];
            new Random(1).NextBytes(data);
            var service = new CollectingService();
            using (var upload = new RpcUpload(service))
            {
                // Upload returns the number of bytes sent, and the service must have received all
                // of them in order.
                Assert.Equal(data.Length, upload.Upload(new TrickleStream(data)));
            }

            Assert.Equal(data, service.Received.ToArray());
        }

        /// <summary>
        /// Polls every 20 ms, up to 200 times, until the state is Completed or later in enum order;
        /// on timeout it returns the last state seen.
        /// </summary>
        private static JobState WaitForEnd(JobQueue queue, Guid id)
        {
            var state = JobState.Unkown;
            for (var i = 0; i < 200 && state < JobState.Completed; i++)
            {
                Thread.Sleep(20);
                state = queue.GetJobStatus(id).State;
            }

            return state;
        }

        private sealed class TrickleStream : MemoryStream
        {
            public TrickleStream(byte[] data) : base(data)
            {
            }

            /// <summary>
            /// Caps every read at 1000 bytes whatever count asks for, so the upload gets the data
            /// in many short pieces.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, System.Math.Min(count, 1000));
        }

        private sealed class CollectingService : IStreamingService
        {
            /// <summary>
            /// Appends each written chunk in arrival order, so the test can compare the whole
            /// upload with the source bytes.
            /// </summary>
            public readonly MemoryStream Received = new MemoryStream();

            public void Close()
            {
            }

            public void Dispose()
            {
            }

            public byte[] Read(int count) => throw new NotSupportedException();

            public void Write(byte[] bytes) => Received.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Creates a channel per endpoint that calls the RpcHost directly. Failing is read on every
        /// Send, so setting it also affects channels already created.
        /// </summary>
        private sealed class SwitchableChannelFactory : ITransportChannelFactory
        {
            private readonly RpcHost host;

            public SwitchableChannelFactory(RpcHost host)
            {
                this.host = host;
            }

            public bool Failing { get; set; }

            public ITransportChannel CreateTransportChannel(ServiceEndpoint serviceEndpoint, NetworkCredential networkCredential)
            {
                return new Channel(this, serviceEndpoint);
            }

            private sealed class Channel : ITransportChannel
            {
                private readonly SwitchableChannelFactory owner;

                public Channel(SwitchableChannelFactory owner, ServiceEndpoint endpoint)
                {
                    this.owner = owner;
                    this.ServiceEndpoint = endpoint;
                }

                public ServiceEndpoint ServiceEndpoint { get; }

                /// <summary>
                /// While Failing is set this throws WebException; otherwise the request bytes go
                /// straight to HandleRequest and its reply bytes come back.
                /// </summary>
                public byte[] Send(byte[] request)
                {
                    if (this.owner.Failing)
                    {
                        throw new WebException("connection refused");
                    }

                    return this.owner.host.HandleRequest(request);
                }
            }
        }
    }
}
