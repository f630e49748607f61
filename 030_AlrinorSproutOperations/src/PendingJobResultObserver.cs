/*
 * Tracks job results in a project catalog whose jobs on a remote job service are still pending or
 * failed, and writes each job's outcome back into the catalog once the job finishes.
 * RegisterPendingJobResults asks the job client for those jobs and wraps each one in a
 * PendingJobResult held in a concurrent dictionary keyed by job id. It starts result acquisition
 * at once for jobs that are already completed, or failed with results. Later status-change events
 * from the job client update each entry and trigger the same acquisition, which downloads the
 * result blob, stores it with the record and clears the project's query cache. Session, project
 * and settings events refill or empty the dictionary, and a change to the host settings rebuilds
 * the job client.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Remoting;
    using Alrinor.Sprout.Remoting.Assets;
    using Alrinor.Sprout.Remoting.Jobs;
    using Alrinor.Sprout.Telemetry.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Cache;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using NLog;
    using Caliburn.Micro;
    using LogManager = NLog.LogManager;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Core.Modularity;

    /// <summary>
    /// Singleton reached through Instance; it listens to session, project and user-settings events
    /// through the event aggregators it subscribes to in Initialize.
    /// </summary>
    public sealed class PendingJobResultObserver :
        IWeakEventListener<SessionActivatedEventArgs>,
        IWeakEventListener<SessionDeactivatingEventArgs>,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>
    {
        #region Private Class: PendingJobResult

        /// <summary>
        /// One tracked job: the remote job, the catalog record waiting for its output, and a
        /// snapshot of the job status taken when it was last seen.
        /// </summary>
        private sealed class PendingJobResult
        {
            private readonly object job;

            /// <summary>
            /// Captured at construction so the entry can find its project again through
            /// PerspectiveProvider, even after that project's catalog object is replaced or
            /// deactivated.
            /// </summary>
            private readonly object projectReference;

            #region Public Constructors

            internal PendingJobResult(IJob job, IProjectCatalog projectCatalog, JobResult jobResult)
            {
                this.JobResult = jobResult;

                this.job = job;

                this.projectReference = projectCatalog.ProjectReference;

                // Stores a clone of the current status rather than the job's own status object, so
                // UpdateJobStatus compares incoming states against this snapshot.
                this.JobStatus = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(job.Status);
            }

            #endregion Public Constructors

            #region Public Properties

            /// <summary>
            /// True when the job's Results dictionary has an entry under this record's result key;
            /// a failed job is only acquired when this holds.
            /// </summary>
            internal bool HasResults => ((IDictionary<string, object>)((IJob)this.job).Results).ContainsKey(this.JobResult.JobResultKey);

            internal Guid JobId => this.JobResult.JobId;

            internal JobResult JobResult { get; private set; }

            internal IJobStatus JobStatus { get; private set; }

            #endregion Public Properties

            #region Private Properties

            /// <summary>
            /// Evaluated on every access, so it returns null as soon as the matching project is no
            /// longer offered by PerspectiveProvider; null items in the sequence are skipped.
            /// </summary>
            private ProjectPerspective ProjectPerspective => PendingJobResultObserver.Instance.PerspectiveProvider().FirstOrDefault(p => p?.Catalog != null && p.Catalog.ProjectReference.Equals((IProjectReference)this.projectReference));

            #endregion Private Properties

            #region Internal Methods

            /// <summary>
            /// Returns true only when the catalog record was updated. The blob path needs a
            /// non-empty result key whose value is a Guid, an existing asset file with that id, a
            /// non-empty blob and the same project still active. Any other case falls through to
            /// the record-only update below.
            /// </summary>
            internal bool AcquireJobResult(IAssetClientFactory assetClientFactory)
            {
                var catalog = ProjectPerspective?.Catalog;

                // Without a matching open project nothing can be written, so the entry stays
                // pending and false is returned.
                if (catalog == null)
                    return false;

                IDictionary<string, object> results = null;

                if (!string.IsNullOrEmpty(this.JobResult.JobResultKey))
                {
                    PendingJobResultObserver.Logger.Info(
                        "Unable to acquire result of job {0}: result entity {1} could not be loaded from catalog.",
                        this.JobId,
                        this.JobResult.JobResultKey);

                    // Results are read only when a result key is set; with an empty key, results
                    // stays null and AssignJobResults later copies nothing.
                    results = ((IJob)this.job).Results;
                }

                // The value stored under the result key is the id of the file inside the asset
                // named by the record's AssetId.
                if (results != null &&
                    results.TryGetValue(this.JobResult.JobResultKey, out object resultValue) &&
                    resultValue is Guid)
                {
                    Guid id = (Guid)resultValue;
                    var blobAssetClient = assetClientFactory.CreateClient();
                    // Either the asset or the file may be missing; both cases yield null and lead
                    // to the error log in the else branch.
                    var assetFile = blobAssetClient.GetAsset(this.JobResult.AssetId)?.GetFile(id);

                    if (assetFile != null)
                    {
                        var blob = new Blob(AssetFile.ReadAllBytes(assetFile));

                        // An empty or null blob has no else branch, so control falls through to
                        // the record-only update further down.
                        if (blob.Value != null && blob.Value.Length != 0)
                        {
                            // The perspective is read again because the active project can change
                            // while the blob is being downloaded.
                            var projectCatalog = ProjectPerspective?.Catalog;

                            if (projectCatalog != null &&
                                projectCatalog.ProjectReference.Equals((IProjectReference)this.projectReference))
                            {
                                // The record is fetched again by type and Id inside the unit, so
                                // the stored copy is changed rather than the snapshot held by this
                                // entry.
                                using (var operationUnit = projectCatalog.BeginReadWrite())
                                {
                                    var jobResult = (JobResult)operationUnit.Get(
                                                            this.JobResult.GetType(),
                                                            this.JobResult.Id);

                                    if (jobResult != null)
                                    {
                                        // The snapshot's start time and duration win; the record's
                                        // own values are kept only when no status snapshot exists.
                                        jobResult.JobStarted = this.JobStatus?.Started ?? jobResult.JobStarted;
                                        jobResult.JobDuration = this.JobStatus?.Elapsed ?? jobResult.JobDuration;

                                        jobResult.State = JobResultState.Completed;

                                        // The blob's id is generated inside the same unit and
                                        // stored on the record as BlobKey before both the blob and
                                        // the record are put.
                                        jobResult.BlobKey = blob.GenerateAndUpdateId(operationUnit);
                                        operationUnit.Put(blob, true);

                                        AssignJobResults(jobResult, results);

                                        operationUnit.Put(jobResult, true);

                                        // Cached queries for this record type are dropped, so
                                        // readers load the new state instead of the stale pending
                                        // one.
                                        ClearQueryCache(jobResult);

                                        // The entry now points at the stored record, so
                                        // JobResultAquired handlers receive the completed version.
                                        this.JobResult = jobResult;

                                        return true;
                                    }
                                }
                            }

                            // Reached when the project changed during the download or the record
                            // was deleted; returning false keeps the entry pending.
                            PendingJobResultObserver.Logger.Warn(
                                "Perspecive is not available. Cannot acquire result for job {0}",
                                this.JobId);

                            return false;
                        }
                    }
                    else
                    {
                        PendingJobResultObserver.Logger.Error(
                            "Retrieved invalid asset file {0} with asset id {1} to acquire result for job {2}",
                            id,
                            this.JobResult.AssetId,
                            this.JobId);
                    }
                }

                // Fallback path, reached when the result key is empty, the key's value is missing
                // or not a Guid, the asset file was not found, or the blob was empty.
                using (var operationUnit = catalog.BeginReadWrite())
                {
                    var jobResult = (JobResult)operationUnit.Get(
                                            this.JobResult.GetType(),
                                            this.JobResult.Id);

                    // A record deleted from the catalog cannot be updated; false leaves the entry
                    // in the dictionary.
                    if (jobResult == null)
                        return false;

                    jobResult.JobStarted = this.JobStatus?.Started ?? jobResult.JobStarted;
                    jobResult.JobDuration = this.JobStatus?.Elapsed ?? jobResult.JobDuration;

                    // A non-empty key at this point means the job named a result that could not be
                    // stored, so the record becomes Unavailable. An empty key means there was
                    // nothing to fetch, so it becomes Completed. Both cases return true and the
                    // caller dequeues the entry.
                    if (!string.IsNullOrEmpty(this.JobResult.JobResultKey))
                    {
                        PendingJobResultObserver.Logger.Error(
                            "Unable to acquire result for job {0}: result entity {1} could not be loaded from catalog.",
                            ((IJob)this.job).Id,
                            this.JobResult.JobResultKey);

                        jobResult.State = JobResultState.Unavailable;
                    }
                    else
                    {
                        jobResult.State = JobResultState.Completed;
                    }

                    AssignJobResults(jobResult, results);

                    operationUnit.Put(jobResult, true);

                    ClearQueryCache(jobResult);

                    return true;
                }
            }

            /// <summary>
            /// Returns true and replaces the snapshot only when the state differs. A status with
            /// the same state but, say, a longer Elapsed is ignored and the old snapshot is kept.
            /// </summary>
            internal bool UpdateJobStatus(IJobStatus newJobStatus)
            {
                if (this.JobStatus.State == newJobStatus.State)
                    return false;

                this.JobStatus = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(newJobStatus);

                return true;
            }

            #endregion Internal Methods

            #region Private Methods

            /// <summary>
            /// Copies every non-null result value, other than the one under the result key, onto
            /// the record property with the same name, and only if the value fits that property's
            /// type. For example, with key "Out" and results {Out: guid, Score: 3}, only Score is
            /// considered, and it is set only if the Score property accepts an int.
            /// </summary>
            private static void AssignJobResults(object jobResult, IDictionary<string, object> results)
            {
                var jr = (JobResult)jobResult;

                if (results != null)
                {
                    foreach (var kv in results.Where(kv => kv.Value != null && !string.Equals(kv.Key, jr.JobResultKey)))
                    {
                        if (jr.Metadata.Properties.TryGetValue(kv.Key, out IPropertyMetadata pm))
                        {
                            if (pm.PropertyType.IsInstanceOfType(kv.Value))
                            {
                                pm.Set(jr, kv.Value);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Does nothing when the record, the perspective or its query cache is null; otherwise
            /// it clears the whole cache for the record's type.
            /// </summary>
            private void ClearQueryCache(JobResult renewedJobResult)
            {
                if (renewedJobResult == null)
                    return;

                var projectPerspective = this.ProjectPerspective;

                if (projectPerspective == null)
                    return;

                var queryCache = projectPerspective.QueryCache;

                if (queryCache == null)
                    return;

                queryCache.Clear(renewedJobResult.GetType());
            }

            #endregion Private Methods
        }
        #endregion Private Class: PendingJobResult

        #region JobEnqueuedEventArgs

        /// <summary>
        /// Raised after a batch is registered; JobResults maps each job id in the batch to its
        /// catalog record.
        /// </summary>
        public sealed class JobEnqueuedEventArgs : EventArgs
        {
            private readonly IJobClient client;
            private readonly IDictionary<Guid, IJobResult> jobResults;

            #region Internal Constructors

            /// <summary>
            /// Both arguments are required; the dictionary is kept as passed, not copied.
            /// </summary>
            internal JobEnqueuedEventArgs(IJobClient client, IDictionary<Guid, IJobResult> jobResults)
            {
                if (client == null)
                    throw new ArgumentNullException(nameof(client));

                if (jobResults == null)
                    throw new ArgumentNullException(nameof(jobResults));

                this.client = client;
                this.jobResults = jobResults;
            }

            #endregion Internal Constructors

            #region Public Properties

            public IJobClient Client => this.client;

            public IDictionary<Guid, IJobResult> JobResults => this.jobResults;

            #endregion Public Properties
        } 
        #endregion JobEnqueuedEventArgs

        #region JobResultAcquiredEventArgs
        /// <summary>
        /// Carries the record after acquisition has written it to the catalog.
        /// </summary>
        public sealed class JobResultAcquiredEventArgs : EventArgs
        {
            private readonly IJobResult jobResult;

            #region Internal Constructors

            internal JobResultAcquiredEventArgs(IJobResult jobResult)
            {
                this.jobResult = jobResult ?? throw new ArgumentNullException(nameof(jobResult));
            }

            #endregion Internal Constructors

            #region Public Properties

            public IJobResult JobResult => this.jobResult;

            #endregion Public Properties
        }
        #endregion JobResultAcquiredEventArgs

        #region PendingJobDequeuedEventArgs

        /// <summary>
        /// Raised once per removed entry, with the entry's last record and status snapshot.
        /// </summary>
        public sealed class PendingJobDequeuedEventArgs : EventArgs
        {
            private readonly IJobClient client;
            private readonly Guid jobId;
            private readonly IJobResult jobResult;
            private readonly IJobStatus jobStatus;

            #region Internal Constructors

            /// <summary>
            /// The client and the record are required; jobStatus is stored without a null check.
            /// </summary>
            internal PendingJobDequeuedEventArgs(IJobClient client, Guid jobId, IJobResult jobResult, IJobStatus jobStatus)
            {
                if (client == null)
                    throw new ArgumentNullException(nameof(client));

                this.client = client;

                this.jobId = jobId;

                if (jobResult == null)
                    throw new ArgumentNullException(nameof(jobResult));

                this.jobResult = jobResult;

                this.jobStatus = jobStatus;
            }

            #endregion Internal Constructors

            #region Public Properties

            public IJobClient Client => this.client;

            public Guid JobId => this.jobId;

            public IJobResult JobResult => this.jobResult;

            public IJobStatus JobStatus => this.jobStatus;

            #endregion Public Properties
        }
        #endregion PendingJobDequeuedEventArgs

        /// <summary>
        /// Lazy creates the single instance on first access to Instance, with the default
        /// thread-safe mode.
        /// </summary>
        private static readonly Lazy<PendingJobResultObserver> InstanceField =
            new Lazy<PendingJobResultObserver>(() => new PendingJobResultObserver());

        /// <summary>
        /// Relies on the declaration order of JobResultState: every state before Completed counts
        /// as pending, and Failed is included explicitly. For example, Completed gives false and
        /// Failed gives true.
        /// </summary>
        private static readonly Func<JobResult, bool> IsPendingOrFailed =
            r => r.State < JobResultState.Completed || r.State == JobResultState.Failed;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Written from background tasks and from job client callbacks at the same time, hence the
        /// concurrent dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, PendingJobResult> pendingJobResults;

        /// <summary>
        /// Guards creation, use and disposal of clientFactoryProvider and jobClient.
        /// </summary>
        private readonly object sync;

        private DefaultClientFactoryProvider clientFactoryProvider;

        private IJobClient jobClient;

        /// <summary>
        /// Stays null until Initialize runs, so GetJobClient needs Initialize to have been called
        /// first.
        /// </summary>
        private Lazy<MvsHostSettings> mvsHostSettings;

        #region Private Constructors
        private PendingJobResultObserver()
        {
            pendingJobResults = new ConcurrentDictionary<Guid, PendingJobResult>();

            sync = new object();

            // The default provider yields a single item: the active project of the active session,
            // or null when there is none.
            this.PerspectiveProvider = () => new[]
            {
                SessionManager.Instance.ActiveSession?.ProjectManager.ActiveProject
            };
        }
        #endregion Private Constructors

        #region Events
        public event EventHandler<Remoting.Jobs.JobCreatedEventArgs> JobCreated;

        public event EventHandler<Remoting.Jobs.JobDeletedEventArgs> JobDeleted;

        public event EventHandler<JobEnqueuedEventArgs> JobEnqueued;

        public event EventHandler<JobResultAcquiredEventArgs> JobResultAquired;

        public event EventHandler<Remoting.Jobs.JobStatusChangedEventArgs> JobStatusChanged;

        public event EventHandler<MvsHostSettings> MvsHostSettingsChanged;

        public event EventHandler<PendingJobDequeuedEventArgs> PendingJobDequeued;

        #endregion Events

        #region Public Properties

        public static PendingJobResultObserver Instance => PendingJobResultObserver.InstanceField.Value;

        /// <summary>
        /// Settable so another set of open projects can be supplied; PendingJobResult searches
        /// whatever this returns.
        /// </summary>
        public Func<IEnumerable<ProjectPerspective>> PerspectiveProvider { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns null until GetJobClient has created the client factory provider, and again after
        /// DestroyJobClient.
        /// </summary>
        public IAsset GetAsset(Guid id)
        {
            IAssetClient assetClient;

            lock (this.sync)
                assetClient = clientFactoryProvider?.AssetClientFactory?.CreateClient();

            return assetClient?.GetAsset(id);
        }

        /// <summary>
        /// Creates the provider and client once, under the lock, and returns the same client until
        /// DestroyJobClient resets it. WaitForConnection runs while the lock is held, so other
        /// callers of GetAsset, GetJobClient or DestroyJobClient block until it returns.
        /// </summary>
        public IJobClient GetJobClient()
        {
            IJobClient jobClient_;

            lock (this.sync)
            {
                if (jobClient == null)
                {
                    // Built from the current host settings; jobs are polled every 10 seconds.
                    this.clientFactoryProvider = new DefaultClientFactoryProvider(
                        mvsHostSettings.Value.ServiceUrl,
                        mvsHostSettings.Value.GetNetworkCredential())
                    {
                        JobPollingInterval = TimeSpan.FromSeconds(10)
                    };

                    clientFactoryProvider.WaitForConnection();

                    this.jobClient = clientFactoryProvider.JobClientFactory.CreateClient();

                    this.jobClient.JobCreated += this.OnJobCreated;

                    this.jobClient.JobStatusChanged += this.OnJobStatusChanged;

                    this.jobClient.JobDeleted += this.OnJobDeleted;
                }

                jobClient_ = this.jobClient;
            }

            return jobClient_;
        }

        /// <summary>
        /// Materializes the service's sequence into a list; a null from the service is returned as
        /// null.
        /// </summary>
        public IEnumerable<IJob> GetJobs(params Guid[] ids)
        {
            IEnumerable<IJob> jobs = GetJobClient().GetJobs(ids);

            return jobs?.ToList();
        }

        public Task<IEnumerable<IJob>> GetJobsAsync(params Guid[] ids)
        {
            return Task.Run(() => GetJobs(ids));
        }

        /// <summary>
        /// Asks only for the jobs currently tracked, using a snapshot of the dictionary keys.
        /// </summary>
        public IEnumerable<IJob> GetPendingJobs()
        {
            IEnumerable<IJob> jobs = GetJobClient().GetJobs(pendingJobResults.Keys.ToArray());

            return jobs?.ToList();
        }

        public Task<IEnumerable<IJob>> GetPendingJobsAsync()
        {
            return Task.Run(() => GetPendingJobs());
        }

        /// <summary>
        /// Must run before any job client use. It sets up settings that fall back to the defaults
        /// when the current user settings, or their host settings, are null. It then subscribes to
        /// the global, session, active project manager and user-settings aggregators and to
        /// successful catalog operations.
        /// </summary>
        public void Initialize()
        {
            this.mvsHostSettings = new Lazy<MvsHostSettings>(() =>
            {
                var userSettings = SettingGovernor.Get<UserSettings>().Current;

                return (userSettings?.MvsHostSettings
                        ?? SettingGovernor.Get<UserSettings>().Default.MvsHostSettings) as MvsHostSettings;
            });

            Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            var session = SessionManager.Instance;

            session.EventAggregator.Subscribe(this);

            SessionManager.Instance.ActiveSession?.ProjectManager.EventAggregator.Subscribe(this);

            SettingGovernor.Get<UserSettings>().EventAggregator.Subscribe(this);

            Operation.Scheduler.OperationSucceeded += this.OnOperationSucceeded;
        }

        /// <summary>
        /// Reacts only when MvsHostSettings is among the modified properties; other setting changes
        /// are ignored.
        /// </summary>
        public void Listen(object sender, ISettingsChangedEventArgs<UserSettings> message)
        {
            if (!message.ModifiedProperties.Any(x => string.Equals(nameof(UserSettings.MvsHostSettings), x)))
                return;

            this.mvsHostSettings = new Lazy<MvsHostSettings>(
                () => (SettingGovernor.Get<UserSettings>().Current?.MvsHostSettings
                       ?? SettingGovernor.Get<UserSettings>().Default.MvsHostSettings) as MvsHostSettings);

            // Drops the client built with the old settings; the next GetJobClient builds one with
            // the new settings.
            DestroyJobClient();

            // Removes every tracked entry and raises PendingJobDequeued for each; removing items
            // while enumerating a ConcurrentDictionary is allowed.
            foreach (KeyValuePair<Guid, PendingJobResult> kv in pendingJobResults)
            {
                DequeuePendingJobResult(kv.Key);
            }

            // refetch all pending results
            Task.Run(() =>
            {
                // Re-registers the active project's pending and failed records against the new
                // service. Without an active project the list stays empty.
                var activeProject = SessionManager.Instance.ActiveSession?.ProjectManager.ActiveProject;
                if (activeProject == null)
                    return;

                this.RegisterPendingJobResults(
                        activeProject.Catalog,
                        activeProject.QueryCache.JobResults.Where(IsPendingOrFailed));
            }).ContinueWith(_ =>
            {
                // ContinueWith runs even if the task faulted, and RegisterPendingJobResults does
                // its own work on a separate task, so this can fire before the jobs are tracked
                // again.
                this.MvsHostSettingsChanged?.Invoke(this, this.mvsHostSettings.Value);
            });
        }

        /// <summary>
        /// Keeps only pending or failed JobResult records and returns at once, doing the service
        /// calls on a background task. Two records with the same JobId make ToDictionary throw
        /// before any work starts.
        /// </summary>
        public void RegisterPendingJobResults(IProjectCatalog projectCatalog, IEnumerable<IJobResult> jobResults)
        {
            if (projectCatalog == null)
                throw new ArgumentNullException(nameof(projectCatalog));

            if (jobResults == null)
                throw new ArgumentNullException(nameof(jobResults));

            var newResults = jobResults.OfType<JobResult>().Where(IsPendingOrFailed).ToDictionary(r => r.JobId);

            if (newResults.Count > 0)
                Task.Run(() =>
                {
                    try
                    {
                        // Only jobs that the service returns get an entry; records whose job it
                        // does not know are ignored.
                        foreach (IJob job in GetJobClient().GetJobs(newResults.Keys.ToArray()).ToArray())
                        {
                            var pjr = new PendingJobResult(job, projectCatalog, newResults[job.Id]);

                            // Completed jobs are acquired, failed jobs only when they carry
                            // results, and states past Failed are dequeued; states before
                            // Completed just wait for status events.
                            if (job.Status.State == JobState.Completed)
                            {
                                Task.Factory.StartNew(() => this.AcquireResult(pjr));
                            }
                            else if (job.Status.State == JobState.Failed)
                            {
                                if (pjr.HasResults)
                                    Task.Factory.StartNew(() => this.AcquireResult(pjr));
                            }
                            else if (job.Status.State > JobState.Failed)
                            {
                                DequeuePendingJobResult(job.Id);
                            }

                            // TryAdd keeps an entry that already exists for this id, so
                            // registering the same record twice does not replace its status
                            // snapshot.
                            if (IsPendingOrFailed(pjr.JobResult))
                                this.pendingJobResults.TryAdd(job.Id, pjr);
                        }

                        // Reports the whole batch, including records whose jobs the service did
                        // not return.
                        if (JobEnqueued != null)
                            JobEnqueued(
                                this,
                                new JobEnqueuedEventArgs(
                                    GetJobClient(),
                                    newResults.ToDictionary(kv => kv.Key, kv => (IJobResult)kv.Value)));
                    }
                    catch (ServiceUnavailableException ex)
                    {
                        // When the service is unreachable the batch is dropped and logged only at
                        // debug level; it is registered again on the next project activation or
                        // settings change.
                        PendingJobResultObserver.Logger.Debug(ex);
                    }
                });
        }

        /// <summary>
        /// Unhooks from catalog operations and disposes the job client and provider.
        /// </summary>
        public void Uninitialize()
        {
            Operation.Scheduler.OperationSucceeded -= this.OnOperationSucceeded;

            DestroyJobClient();
        }

        #endregion Public Methods

        #region Explicit Interface Methods

        /// <summary>
        /// Entries are dropped without raising PendingJobDequeued.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            pendingJobResults.Clear();
        }

        /// <summary>
        /// Registration starts on a background task so project activation does not wait for the job
        /// service.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            var project = message.Project;

            Task.Run(() => this.RegisterPendingJobResults(
                                project.Catalog,
                                project.QueryCache.JobResults.Where(IsPendingOrFailed)));
        }

        /// <summary>
        /// A new session has its own project manager, so the observer subscribes to it to keep
        /// getting project events.
        /// </summary>
        void IWeakEventListener<SessionActivatedEventArgs>.Listen(object sender, SessionActivatedEventArgs message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            message.Session.ProjectManager.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Mirrors the activation handler so project events from an ending session no longer reach
        /// the observer.
        /// </summary>
        void IWeakEventListener<SessionDeactivatingEventArgs>.Listen(object sender, SessionDeactivatingEventArgs message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            message.Session.ProjectManager.EventAggregator.Unsubscribe(this);
        }

        #endregion Explicit Interface Methods

        #region Private Methods

        /// <summary>
        /// Uses the current provider's asset factory. When acquisition returns false, the entry
        /// stays tracked for a later state change or re-registration.
        /// </summary>
        private void AcquireResult(PendingJobResult pendingJobResult)
        {
            if (!pendingJobResult.AcquireJobResult(this.clientFactoryProvider.AssetClientFactory))
                return;

            // Dequeue it only if the result could be acquired
            DequeuePendingJobResult(pendingJobResult.JobId);

            // Raised on a background task after the entry was removed.
            Task.Run(() =>
            {
                if (JobResultAquired != null)
                    JobResultAquired(this, new JobResultAcquiredEventArgs(pendingJobResult.JobResult));
            });
        }

        /// <summary>
        /// Only the call that actually removes the entry raises the event, so each entry is
        /// reported at most once.
        /// </summary>
        private void DequeuePendingJobResult(Guid jobId)
        {
            if (!pendingJobResults.TryRemove(jobId, out PendingJobResult pendingJobResult))
                return;

            // GetJobClient inside the task may build a new client if the old one was just
            // destroyed.
            Task.Run(() =>
            {
                var eventHandler = PendingJobDequeued;

                if (eventHandler != null)
                    eventHandler(this,
                        new PendingJobDequeuedEventArgs(
                            this.GetJobClient(),
                            pendingJobResult.JobId,
                            pendingJobResult.JobResult,
                            pendingJobResult.JobStatus));
            });
        }

        /// <summary>
        /// Unhooks the handlers, disposes the client and then the provider, and clears both fields
        /// so that GetJobClient builds fresh ones.
        /// </summary>
        private void DestroyJobClient()
        {
            lock (this.sync)
            {
                if (jobClient != null)
                {
                    jobClient.JobCreated -= this.OnJobCreated;

                    jobClient.JobStatusChanged -= this.OnJobStatusChanged;

                    jobClient.JobDeleted -= this.OnJobDeleted;

                    ((IDisposable)jobClient).Dispose();

                    clientFactoryProvider.Dispose();

                    this.clientFactoryProvider = null;

                    this.jobClient = null;
                }
            }
        }

        /// <summary>
        /// Jobs already tracked are not forwarded; only jobs unknown to this observer reach
        /// JobCreated handlers.
        /// </summary>
        private void OnJobCreated(object sender, Remoting.Jobs.JobCreatedEventArgs jobCreatedEventArgs)
        {
            if (this.pendingJobResults.ContainsKey(jobCreatedEventArgs.JobId))
                return;

            if (this.JobCreated == null)
                return;

            this.JobCreated(this, jobCreatedEventArgs);
        }

        private void OnJobDeleted(object sender, Remoting.Jobs.JobDeletedEventArgs jobDeletedEventArgs)
        {
            if (this.JobDeleted == null)
                return;

            this.JobDeleted(this, jobDeletedEventArgs);
        }

        /// <summary>
        /// Status maps job ids to their new statuses. Each tracked job whose state really changed
        /// is acted on, and the whole event is forwarded afterwards.
        /// </summary>
        private void OnJobStatusChanged(object sender, Remoting.Jobs.JobStatusChangedEventArgs jobStatusChangedEventArgs)
        {
            foreach (var kv in jobStatusChangedEventArgs.Status)
            {
                if (!this.pendingJobResults.TryGetValue(kv.Key, out PendingJobResult pjr))
                    continue;

                if (!pjr.UpdateJobStatus(kv.Value))
                    continue;

                PendingJobResultObserver.Logger.Info("Job {0} changed state to {1}.", kv.Key, kv.Value.State);

                // States before Completed only refresh the snapshot and produce no telemetry.
                if (kv.Value.State < JobState.Completed)
                    continue;

                if (kv.Value.State == JobState.Completed)
                {
                    Task.Factory.StartNew(() => this.AcquireResult(pjr));
                }
                else if (kv.Value.State == JobState.Failed)
                {
                    if (pjr.HasResults)
                        Task.Factory.StartNew(() => this.AcquireResult(pjr));
                }
                else if (kv.Value.State > JobState.Failed)
                {
                    DequeuePendingJobResult(kv.Key);
                }

                // Records one finished-job telemetry event per tracked job with its state, id,
                // asset id and the snapshot's elapsed time.
                Telemetry.TelemetryClient.Instance.TrackFeature(
                    "SPROUT_OPERATION_TIMING",
                    "JOB_FINISHED",
                    new Dictionary<string, string>
                    {
                        { "JOB_STATE", kv.Value.State.ToString() },
                        { "JOB_ID", pjr.JobId.ToString() },
                        { "JOB_RESULT_ID", pjr.JobResult.AssetId.ToString() },
                        { "JOB_DURATION", pjr.JobStatus.Elapsed.ToString() }
                    },
                    null);
            }

            // Forwarded with the job client as sender, on a background task, after every status in
            // the batch has been processed.
            Task.Run(() => this.JobStatusChanged?.Invoke(sender, jobStatusChangedEventArgs));
        }

        /// <summary>
        /// Watches successful catalog writes. New or changed records are registered, and for
        /// removed records the remote job and its asset directory are deleted.
        /// </summary>
        private void OnOperationSucceeded(
            object sender,
            OperationSucceededEventArgs e)
        {
            // Only operations run on a project catalog are considered.
            var catalog = e.OperationUnitProvider as IProjectCatalog;

            if (catalog == null) return;

            var newOrModifiedJobResults = e.NewOrModifiedEntities.OfType<JobResult>().ToList();

            if (newOrModifiedJobResults.Count > 0)
            {
                this.RegisterPendingJobResults(catalog, newOrModifiedJobResults);
            }

            var removedJobResults = e.RemovedEntities.OfType<JobResult>().ToList();

            if (removedJobResults.Count > 0)
            {
                Task.Run(() =>
                {
                    IAssetClient blobAssetClient;

                    lock (sync)
                    {
                        var assetClientFactory = this.clientFactoryProvider?.AssetClientFactory;

                        // The asset client is taken under the lock before GetJobClient runs, so it
                        // is null while no provider exists, and directory deletion is then
                        // skipped.
                        blobAssetClient = assetClientFactory?.CreateClient() ?? null;
                    }

                    var jobClient = this.GetJobClient();

                    foreach (var r in removedJobResults)
                    {
                        // Jobs the service no longer knows are skipped.
                        if (jobClient.JobExists(r.JobId))
                        {
                            jobClient.DeleteJob(r.JobId);

                            var asset = blobAssetClient?.GetAsset(r.AssetId);

                            // The directory is named by the job id in "D" format, the hyphenated
                            // 8-4-4-4-12 form.
                            asset?.DirectoryDelete(r.JobId.ToString("D"));
                        }
                    }
                });
            }
        }

        #endregion Private Methods
    }
}
