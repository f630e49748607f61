/*
 * Declares the contracts of a remoting layer and of the asset and job services above it. Only
 * interfaces and enums appear here, with no behavior. The signatures line up into one request
 * path: IRpcMessageFormatter turns an object into bytes and back, ITransportChannel.Send carries
 * request bytes and returns reply bytes, and IServiceHostFactory builds a host around a handler of
 * the same bytes-in, bytes-out shape. IRpcProxyFactory hands out typed proxies for a
 * ServiceIdentity plus credential and takes them back through ReleaseProxy. The asset and job
 * namespaces each pair a per-item client interface with a batch service interface marked with
 * ServiceContract.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Alrinor.Sprout.Remoting
{
    public interface IRpcMessageFormatter
    {
        object Deserialize(byte[] serialized);
        byte[] Serialize(object any);
    }

    /// <summary>
    /// Both CreateProxy overloads take the same identity and credential. The generic one fixes the
    /// interface type at compile time. The other takes it as a Type and returns object, so the
    /// caller has to cast the result.
    /// </summary>
    public interface IRpcProxyFactory
    {
        T CreateProxy<T>(ServiceIdentity serviceIdentity, NetworkCredential networkCredential);
        object CreateProxy(Type interfaceType, ServiceIdentity serviceIdentity, NetworkCredential networkCredential);
        ServiceEndpointHealth GetServiceEndpointHealth(ServiceEndpoint serviceEndpoint);
        void ReleaseProxy(object proxy);
    }

    public interface IServiceDiscovery
    {
        IEnumerable<ServiceAddress> GetServices();
    }

    public interface IServiceHost
    {
        ServiceEndpoint ServiceEndpoint { get; }
        void Start();
        void Stop();
    }

    public interface IServiceHostFactory
    {
        /// <summary>
        /// The handler maps request bytes to reply bytes, the same shape as ITransportChannel.Send
        /// on the calling side.
        /// </summary>
        IServiceHost CreateServiceHost(ServiceEndpoint serviceEndpoint, ServiceOptions serviceOptions, Func<byte[], byte[]> messageHandler);
    }

    /// <summary>
    /// Because it extends IServiceDiscovery, every registry must also implement GetServices.
    /// Register and Unregister both name the sending endpoint alongside the addresses.
    /// </summary>
    public interface IServiceRegistry : IServiceDiscovery
    {
        void Register(ServiceEndpoint sender, IEnumerable<ServiceAddress> serviceDefinitions);
        void ReleaseServiceInstance(ServiceIdentity serviceIdentity);
        void Unregister(ServiceEndpoint sender, IEnumerable<ServiceAddress> serviceDefinitions);
    }

    /// <summary>
    /// It is disposable as well as having Close, so a using block can hold it. Read returns a byte
    /// array rather than filling a buffer the caller supplies.
    /// </summary>
    [ServiceContract("5317A1FE-B54A-4678-A0F0-97C448FC4DA6")]
    public interface IStreamingService : IDisposable
    {
        void Close();
        byte[] Read(int count);
        void Write(byte[] bytes);
    }

    public interface ITransportChannel
    {
        ServiceEndpoint ServiceEndpoint { get; }
        byte[] Send(byte[] request);
    }

    public interface ITransportChannelFactory
    {
        ITransportChannel CreateTransportChannel(ServiceEndpoint serviceEndpoint, NetworkCredential networkCredential);
    }

    /// <summary>
    /// Marked Flags with power-of-two values, so kinds combine bitwise: TCP | HTTP is 1 + 8 = 9,
    /// and Undefined, 0, means no bit is set.
    /// </summary>
    [Flags]
    public enum RpcProtocolKind
    {
        Undefined = 0,
        TCP = 1,
        NMP = 2,
        LRPC = 4,
        HTTP = 8
    }

    /// <summary>
    /// Unknown is 0, so a field of this type that was never assigned reads as Unknown.
    /// </summary>
    public enum ServiceEndpointHealth
    {
        Unknown = 0,
        Healthy = 1,
        Dieing = 2,
        Dead = 3
    }

    namespace Assets
    {
        public interface IAsset
        {
            DateTime Created { get; }
            Guid Id { get; }
            string MachineName { get; }
            string UserName { get; }

            void DirectoryDelete(string name);
            /// <summary>
            /// The overloads create a file either from a name with a FileMode or from a Uri, each
            /// with or without a Guid id chosen by the caller.
            /// </summary>
            IAssetFile FileCreate(string name, System.IO.FileMode mode);
            IAssetFile FileCreate(System.Uri url);
            IAssetFile FileCreate(string name, System.Uri url);
            IAssetFile FileCreate(Guid id, string name, System.IO.FileMode mode);
            IAssetFile FileCreate(Guid id, System.Uri url);
            IAssetFile FileCreate(Guid id, string name, System.Uri url);
            bool FileExists(string name);
            IAssetFile GetFile(string name);
            IAssetFile GetFile(Guid id);
            IEnumerable<IAssetFile> GetFiles();
            string GetLocalPath();
            bool TryGetFile(string name, out IAssetFile @file);
        }

        public interface IAssetClient
        {
            void AssetDelete(Guid id);
            bool AssetExists(Guid id);
            IAsset CreateAsset();
            IAsset CreateAsset(Guid id);
            bool FileExists(string path);
            IAsset GetAsset(Guid id);
            IEnumerable<IAsset> GetAssets(params Guid[] ids);
            bool TryGetAsset(Guid id, out IAsset asset);
        }

        public interface IAssetClientFactory : IDisposable
        {
            IAssetClient CreateClient();
        }

        [ServiceContract("0B0F1E3C-631B-4871-A4AD-118D6DD4C16E")]
        public interface IAssetClientService
        {
            bool AssetExists(Guid id);
            bool AssetFileExists(Guid id, string name);
            AssetInfo CreateAsset(Guid id);
            /// <summary>
            /// Here mode is an int where IAsset.FileCreate takes System.IO.FileMode, so a FileMode
            /// value has to be cast to int when calling this.
            /// </summary>
            AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, string name, int mode);
            AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, System.Uri url);
            AssetFileInfo CreateAssetFile(Guid id, Guid assetFileId, string name, System.Uri url);
            /// <summary>
            /// This interface has no byte-level members, so file contents move through the returned
            /// IStreamingService's Read and Write.
            /// </summary>
            IStreamingService CreateAssetFileStream(Guid id, Guid assetFileId);
            /// <summary>
            /// Batch members take params Guid[] so one call covers several ids. The lookups return
            /// dictionaries or lists for those ids.
            /// </summary>
            void DeleteAssetFiles(Guid id, params Guid[] assetFiles);
            void DeleteAssets(params Guid[] ids);
            void DeleteDirectory(Guid id, string name);
            bool FileExists(string path);
            List<AssetFileInfo> GetAssetFiles(Guid id, params Guid[] assetFiles);
            Dictionary<Guid, AssetInfo> GetAssets(params Guid[] ids);
            Dictionary<Guid, string> GetLocalPath(params Guid[] ids);
        }

        public interface IAssetContainerProvider
        {
            AssetContainer GetContainer();
        }

        public interface IAssetFile
        {
            DateTime Created { get; }
            long FileSize { get; }
            Guid Id { get; }
            string Name { get; }
            System.Uri Url { get; }

            void Delete();
            void Download(string destinationPath);
            void Upload(System.IO.Stream stream);
            void Upload(string sourceFile);
        }
    }

    namespace Jobs
    {
        /// <summary>
        /// Arguments and Results are string-keyed dictionaries of object values. Cancel, Kill,
        /// Resume and Suspend act on this single job.
        /// </summary>
        public interface IJob
        {
            IDictionary<string, object> Arguments { get; }
            Guid AssetId { get; }
            bool CanSuspend { get; }
            string CreatorMachineName { get; }
            DateTime Enqueued { get; }
            Guid Id { get; }
            string MachineName { get; }
            string Name { get; }
            Guid Parent { get; }
            JobPriority Priority { get; }
            IDictionary<string, object> Results { get; }
            DateTime Scheduled { get; }
            IJobStatus Status { get; }
            TimeSpan TTL { get; }
            Guid TypeId { get; }
            string UserName { get; }

            void Cancel();
            void Kill();
            void Resume();
            void Suspend();
        }

        public interface IJobClient : IDisposable
        {
            event EventHandler<JobCreatedEventArgs> JobCreated;
            event EventHandler<JobDeletedEventArgs> JobDeleted;
            event EventHandler<JobStatusChangedEventArgs> JobStatusChanged;
            RpcHostInfo HostInfo { get; }

            void DeleteJob(Guid id);
            IJob EnqueueJob(JobRequest jobRequest);
            IJob GetJob(Guid id);
            IEnumerable<IJob> GetJobs(params Guid[] ids);
            bool JobExists(Guid id);
            bool TryGetJob(Guid id, out IJob job);
        }

        public interface IJobClientFactory : IDisposable
        {
            IJobClient CreateClient();
            void WaitForConnection(int retryCount, TimeSpan pollingPeriod);
        }

        [ServiceContract("36EE1715-2F56-4FA1-B622-D7B340CC1A7E")]
        public interface IJobClientService
        {
            RpcHostInfo HostInfo { get; }
            /// <summary>
            /// The control calls each take a batch of ids and return a dictionary keyed by job id
            /// with a JobStatus value. They match the single-job Cancel, Kill, Resume and Suspend
            /// on IJob.
            /// </summary>
            Dictionary<Guid, JobStatus> CancelJobs(params Guid[] ids);
            void DeleteJobs(params Guid[] ids);
            JobInfo EnqueueJob(JobRequest jobRequest);
            Dictionary<string, object> GetJobResults(Guid id);
            Dictionary<Guid, JobInfo> GetJobs(params Guid[] ids);
            Dictionary<Guid, JobStatus> GetJobStatus(params Guid[] ids);
            bool JobExists(Guid id);
            Dictionary<Guid, JobStatus> KillJobs(params Guid[] ids);
            void RegisterMailslot(string mailslotName);
            Dictionary<Guid, JobStatus> ResumeJobs(params Guid[] ids);
            Dictionary<Guid, JobStatus> SuspendJobs(params Guid[] ids);
            void UnregisterMailslot(string mailslotName);
        }

        /// <summary>
        /// Extends IEquatable&lt;IJobStatus&gt;, so implementations must supply Equals against
        /// another IJobStatus.
        /// </summary>
        public interface IJobStatus : IEquatable<IJobStatus>
        {
            TimeSpan Elapsed { get; }
            float Progress { get; }
            DateTime Started { get; }
            JobState State { get; }
        }

        public interface IJobWorker : IDisposable
        {
            IDictionary<string, object> Results { get; }
            void Delete();
            void Execute();
            void Kill();
            void Resume();
            void Suspend();
        }

        public interface IJobWorkerFactory
        {
            IJobWorker CreateWorker(JobQueue jobQueue, JobInfo jobInfo);
            /// <summary>
            /// The worker type arrives as a System.Type, so nothing at compile time requires it to
            /// implement IJobWorker.
            /// </summary>
            void RegisterWorker(Type jobWorkerType);
        }

        /// <summary>
        /// Default is the only named member, and it equals 0, the value of an unassigned field.
        /// </summary>
        public enum JobPriority
        {
            Default = 0
        }

        /// <summary>
        /// Members after Unkown count up by one from 0, so Submitted is 1, Failed is 6 and Aborted
        /// is 11. Inserting a name in the middle would shift every later value.
        /// </summary>
        public enum JobState
        {
            Unkown = 0,
            Submitted,
            Running,
            Suspended,
            Completed,
            Canceled,
            Failed,
            Killed,
            Deleted,
            Stopped,
            WaitForUser,
            // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
            Aborted
        }

        /// <summary>
        /// Unkown is 0 and the rest count up from it, so AsynchronousProcess is 5.
        /// </summary>
        public enum JobWorkerKind
        {
            Unkown = 0,
            Synchronous,
            SynchronousProcess,
            AsynchronousTask,
            AsynchronousThread,
            AsynchronousProcess
        }
    }
}
