using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Remoting.Jobs
{
  using ScheduledJob = global::Alrinor.Sprout.Remoting.Jobs.JobQueue.ScheduledJob;

  /// <summary>Represents a job queue.</summary>
  public class JobQueue : IDisposable
  {
    #region Constructors

    static JobQueue()
    {
      // Encoders are registered once per process, before any queue can serialize. The serializer
      // is created lazily on first Save or Load.
      global::Alrinor.Sprout.Remoting.Jobs.Serialization.RegisterEncoders();
      Serializer = new Lazy<IPersistenceSerializer>(RemotingServiceProvider.GetPersistenceSerializer);
    }

    /// <summary>Initializes a new instance of the <see cref="JobQueue"/> class.</summary>
    public JobQueue()
    {
      // The timer and thread start in the base constructor. The restoring constructor therefore
      // fills the collection while the dispatcher may already be running, which is why it adds
      // under the lock.
      this.thread = new Thread(this.Run);

      // Expired finished jobs are deleted once a minute. The first check is one minute after
      // construction.
      this.timer = new Timer(this.TimerTick, null, TimeSpan.FromMinutes(1.0), TimeSpan.FromMinutes(1.0));

      this.thread.Start();
    }

    /// <summary>Initializes a new instance of the <see cref="JobQueue"/> class. Used for deserialization.</summary>
    /// <param name="jobInfos">The sequence of <see cref="JobInfo"/> instances to restore.</param>
    protected JobQueue(IEnumerable<JobInfo> jobInfos) : this()
    {
      if (jobInfos == null) return;

      // Running and later states are wrapped as they are. Earlier states go through Schedule,
      // which resets them to Submitted and stamps Enqueued with now.
      var jobs = jobInfos.Where(jobInfo => jobInfo.Status.State > JobState.Unkown)
                         .Select(jobInfo => (jobInfo.Status.State >= JobState.Running) ? new ScheduledJob(jobInfo, null) : ScheduledJob.Schedule(jobInfo, null))
                         .ToList();
      var now = DateTime.Now;
      lock (this.syncRoot)
      {
        foreach (var scheduledJob in jobs)
        {
          var jobInfo = scheduledJob.JobInfo;
          // A parent that is missing from the restored set, or filtered out as Unknown, leaves
          // Parent null. The sub-job then sorts and dispatches as a root job.
          if (jobInfo.Parent != Guid.Empty)
            scheduledJob.Parent = jobs.FirstOrDefault(j => j.JobInfo.Id == scheduledJob.JobInfo.Parent);

          // Remove all jobs which are older than their TTL span
          if ((jobInfo.TTL.Ticks <= 0) || ((now - (jobInfo.Status.Started + jobInfo.Status.Elapsed)) <= jobInfo.TTL))
            this.collection.Add(scheduledJob);
        }
        this.Sort();

        // Running and Suspended restored jobs are in Dispatched and are not seen here. Restored jobs
        // in Submitted or lower states are canceled. They then stay in the queue with Canceled,
        // which sorts after every earlier state.
        foreach (var scheduledJob in this.collection.Queue.Where(s => s.State <= JobState.Suspended).ToList())
          UpdateJobState(scheduledJob, JobState.Canceled); // Cancel all restored jobs which have not been finished yet.
      }
    }
    #endregion

    #region Logger Property
    /// <summary>
    ///   A logger object.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    #endregion

    #region Events

    /// <summary>
    ///   Event, which is raised when a new job has been created.
    /// </summary>
    public event EventHandler<JobCreatedEventArgs> JobCreated;

    /// <summary>
    ///   Event, which is raised when a job has been deleted.
    /// </summary>
    public event EventHandler<JobDeletedEventArgs> JobDeleted;

    /// <summary>
    ///   Event, which is raised when a job's status has been changed.
    /// </summary>
    public event EventHandler<JobStatusChangedEventArgs> JobStatusChanged;

    #endregion

    #region Properties

    /// <summary>
    ///   Gets whether this instance has been disposed.
    /// </summary>
    protected bool IsDisposed { get { lock (this.syncRoot) { return this.disposed; } } }

    #endregion

    #region Public Methods

    /// <summary>Cancels an existing job by identifier.</summary>
    /// <param name="id">The identifier of the job to cancel.</param>
    /// <returns>A clone of the cancelled job's status, or null, if the there is no job with this id or the job cannot be canceled at all.</returns>
    public JobStatus CancelJob(Guid id)
    {
      this.ThrowIfDisposed();

      lock (this.syncRoot)
      {
        var scheduledJob = this.Find(id);
        // Only jobs that have not started running can be canceled. Running jobs need KillJob.
        if ((scheduledJob == null) || (scheduledJob.State >= JobState.Running))
          return null;

        Logger.Debug(() => $"Job cancellation requested for: {id}");

        this.UpdateJobState(scheduledJob, JobState.Canceled);

        // Children are canceled recursively. A child that is already running makes its own
        // CancelJob return null, so its subtree below it is left alone.
        foreach (var child in this.GetChildren(id).ToList())
          this.CancelJob(child.JobInfo.Id); // Cancel sub-jobs accordingly

        return scheduledJob.Status.Clone();
      }
    }

    /// <summary>Determines whether this instance has a job by a given identifier.</summary>
    /// <param name="id">The identifier of the job to find.</param>
    /// <returns>True, if the job queue contains a job having the specified identifier; otherwise, false.</returns>
    public bool ContainsJob(Guid id)
    {
      this.ThrowIfDisposed();
      lock (this.syncRoot)
      {
        var s = this.Find(id);
        return (s != null) && (s.State != JobState.Deleted);
      }
    }

    /// <summary>Deletes a job by identifier.</summary>
    /// <param name="id">The identifier of the job to delete.</param>
    public void DeleteJob(Guid id)
    {
      this.ThrowIfDisposed();

      lock (this.syncRoot)
      {
        var job = this.Find(id);
        if ((job == null) || (job.State == JobState.Deleted))
          return;

        Logger.Debug(() => $"Job deletion requested for: {id}");

        // A running or suspended worker is killed first, then asked to delete its data. A worker
        // whose job already finished gets only Delete.
        switch (job.State)
        {
          case JobState.Running:
          case JobState.Suspended:
            var worker = job.Worker;
            worker?.Kill();
            break;
        }

        var workerInstance = job.Worker;
        workerInstance?.Delete();

        // The job stays findable with the Deleted state, but only in memory, because the deleted
        // map is not serialized.
        this.collection.Remove(job); // Marks the job as deleted.
        this.OnJobDeleted(job.JobInfo);
      }
    }

    /// <summary>Releases all resources used by this instance.</summary>
    public void Dispose()
    {
      var doDispose = false;
      lock (this.syncRoot)
      {
        if (!this.disposed)
        {
          this.disposed = true;
          doDispose = true;
        }
      }

      // ReSharper disable once InvertIf
      if (doDispose)
      {
        // The timer is stopped first so no clean-up callback starts while the thread is being shut
        // down. A callback already running still checks disposed.
        this.timer.Dispose();

        // Setting the trigger wakes the thread out of its wait so Join returns promptly. The event
        // is disposed only after the thread has exited.
        this.trigger.Set();
        this.thread.Join();
        this.trigger.Dispose();
      }
    }

    /// <summary>Initiate an enqueueing process.</summary>
    /// <param name="jobRequest">The <see cref="JobRequest"/> describing an operation.</param>
    /// <returns>A <see cref="JobInfo"/> instance wrapping the created job instance.</returns>
    public JobInfo EnqueueJob(JobRequest jobRequest)
    {
      this.ThrowIfDisposed();
      var jobInfo = JobInfo.Create(jobRequest);
      lock (this.syncRoot)
      {
        Logger.Debug(() => $"Job enqueueing requested for: {jobInfo.Id}");

        // A parent id that is not found leaves Parent null, and the job is then ordered and
        // dispatched as a root job.
        this.Enqueue(ScheduledJob.Schedule(jobInfo, this.Find(jobInfo.Parent)));
        this.OnJobCreated(jobInfo);
      }

      // Clone the job info - the user may write some arbitrary stuff afterwards - we encapsulate the queue.
      return jobInfo.Clone();
    }

    /// <summary>Gets a job by identifier.</summary>
    /// <param name="id">The job's identifier.</param>
    /// <returns>A clone of the job in the queue having the specified identifier, or null.</returns>
    public JobInfo GetJob(Guid id)
    {
      this.ThrowIfDisposed();
      lock (this.syncRoot)
      {
        var job = this.Find(id);
        return job?.JobInfo.Clone();
      }
    }

    /// <summary>Gets a job's result data.</summary>
    /// <param name="id">The identifier of the job to retrieve the data from.</param>
    /// <returns>A clone of the job's result data dictionary, or null.</returns>
    public Dictionary<string, object> GetJobResults(Guid id)
    {
      this.ThrowIfDisposed();
      lock (this.syncRoot)
      {
        var job = this.Find(id);
        return job?.Results.Clone();
      }
    }

    /// <summary>Gets all jobs of the queue.</summary>
    /// <returns>A sequence of clones of all known job instances.</returns>
    public IEnumerable<JobInfo> GetJobs()
    {
      this.ThrowIfDisposed();
      lock (this.syncRoot)
      {
        return this.collection.GetJobs().ToList().Clone();
      }
    }

    /// <summary>Gets a job's status by a given identifier.</summary>
    /// <param name="id">The job's identifier.</param>
    /// <returns>A clone of the job's <see cref="JobStatus"/> instance, or null.</returns>
    public JobStatus GetJobStatus(Guid id)
    {
      this.ThrowIfDisposed();
      if (id == Guid.Empty)
        return null;

      lock (this.syncRoot)
      {
        ScheduledJob scheduledJob = this.Find(id);
        if (scheduledJob != null)
        {
          // Update the elapsed time
          if (scheduledJob.State == JobState.Running)
          {
            // Elapsed is stored only when the job ends. For a running job it is refreshed here so
            // callers see a live value.
            scheduledJob.Status.Elapsed = DateTime.Now - scheduledJob.Status.Started;
          }
          return scheduledJob.Status.Clone();
        }

        return null;
      }
    }

    /// <summary>Kills an existing job by identifier.</summary>
    /// <param name="id">The identifier of the job to kill.</param>
    /// <returns>A clone of the killed job's status, or null, if the there is no job with this id or the job cannot be killed at all.</returns>
    public JobStatus KillJob(Guid id)
    {
      this.ThrowIfDisposed();

      lock (this.syncRoot)
      {
        var job = this.Find(id);
        // Jobs in the queue and suspended jobs can be killed as well as running ones. Only
        // finished jobs are refused.
        if ((job == null) || (job.State >= JobState.Completed))
          return null;

        Logger.Debug(() => $"Job cancellation requested for: {id}");

        var worker = job.Worker;
        worker?.Kill();
        this.UpdateJobState(job, JobState.Killed);

        foreach (var child in this.GetChildren(id).ToList())
          this.KillJob(child.JobInfo.Id); // Kill sub-jobs accordingly

        return job.Status.Clone();
      }
    }

    /// <summary>Loads the collection from a given file.</summary>
    /// <param name="filename">The name of the file.</param>
    public void Load(string filename)
    {
      if (String.IsNullOrEmpty(filename))
        throw new ArgumentNullException(nameof(filename));

      lock (this.syncRoot)
      {
        // Load replaces the collection without sorting it. Parent links are taken from the
        // deserialized references, and the deleted map is not restored, so it is null after
        // loading.
        this.collection = Serializer.Value.Deserialize<Collection>(File.ReadAllBytes(filename));
        var now = DateTime.Now;

        // Remove all finished jobs which are older than their TTL span
        foreach (var job in this.collection.Dispatched.Values.ToList().Where(j => j.State >= JobState.Completed))
        {
          var jobInfo = job.JobInfo;
          var ttl = jobInfo.TTL;
          if ((ttl.Ticks > 0) && ((now - (jobInfo.Status.Started + jobInfo.Status.Elapsed)) > ttl))
            this.collection.Dispatched.Remove(jobInfo.Id);
        }

        foreach (var job in this.collection.Queue.Where(s => s.State <= JobState.Suspended).ToList())
          this.UpdateJobState(job, JobState.Canceled); // Cancel all restored jobs which have not been finished yet.
      }
    }

    /// <summary>Resumes an existing job by identifier.</summary>
    /// <param name="id">The identifier of the job to resume.</param>
    /// <returns>The resumed job's status, or null, if the there is no job with this id or the job cannot be resumed at all.</returns>
    public JobStatus ResumeJob(Guid id)
    {
      this.ThrowIfDisposed();

      lock (this.syncRoot)
      {
        var scheduledJob = this.Find(id);
        if ((scheduledJob == null) || (scheduledJob.State != JobState.Suspended))
          return null;

        Logger.Debug(() => $"Job resumption requested for: {id}");

        // A suspended job that never got a worker was suspended while queued. Resuming returns it
        // to Submitted so it is dispatched again.
        if (scheduledJob.Worker != null)
        {
          scheduledJob.Worker.Resume();
          this.UpdateJobState(scheduledJob, JobState.Running);
        }
        else
          this.UpdateJobState(scheduledJob, JobState.Submitted);

        return scheduledJob.Status.Clone();
      }
    }

    /// <summary>Saves the collection to the given file.</summary>
    /// <param name="filename">The name of the file.</param>
    public void Save(string filename)
    {
      if (String.IsNullOrEmpty(filename))
        throw new ArgumentNullException(nameof(filename));

      lock (this.syncRoot)
      {
        Logger.Debug("Saving collection.");
        File.WriteAllBytes(filename, Serializer.Value.Serialize(this.collection, PersistenceSerializerEncoding.GZip));
      }
    }

    /// <summary>Notifies the queue that a job has been completed successfully.</summary>
    /// <param name="id">The identifier of the job.</param>
    public void SetJobCompleted(Guid id)
    {
      lock (this.syncRoot)
      {
        var scheduledJob = this.Find(id);
        if (scheduledJob == null) return;

        Logger.Debug(() => $"Job Completed notification: {id}");

        var results = scheduledJob.Worker?.Results;
        if (results != null)
          scheduledJob.Results = new Dictionary<string, object>(results).Clone();

        this.UpdateJobState(scheduledJob, JobState.Completed);
      }
    }

    /// <summary>Notifies the queue that a job has failed.</summary>
    /// <param name="id">The identifier of the job.</param>
    /// <param name="e">The <see cref="Exception"/> which caused the failure.</param>
    public void SetJobFailed(Guid id, Exception e)
    {
      lock (this.syncRoot)
      {
        var scheduledJob = this.Find(id);
        if (scheduledJob == null) return;

        Logger.Error(() => $"Job Failure notification: {id}{System.Environment.NewLine}{e}");

        var scheduledJobResults = scheduledJob.Worker?.Results;
        if (scheduledJobResults != null)
        {
          var results = new Dictionary<string, object>(scheduledJobResults);
          scheduledJob.Results = results.Clone();
        }

        this.UpdateJobState(scheduledJob, JobState.Failed);
      }
    }

    /// <summary>Suspends an existing job by identifier.</summary>
    /// <param name="id">The identifier of the job to suspend.</param>
    /// <returns>The suspended job's status, or null, if the there is no job with this id or the job cannot be suspended at all.</returns>
    public JobStatus SuspendJob(Guid id)
    {
      this.ThrowIfDisposed();

      lock (this.syncRoot)
      {
        var scheduledJob = this.Find(id);
        if (scheduledJob == null)
          return null;

        // A job which has already been started must be suspendable and currently run within a worker.
        if ((scheduledJob.JobInfo.Status.State >= JobState.Running)
            && (!scheduledJob.JobInfo.CanSuspend || (scheduledJob.JobInfo.Status.State != JobState.Running) || (scheduledJob.Worker == null)))
          return null;

        Logger.Debug(() => $"Job suspension requested for: {id}");

        var worker = scheduledJob.Worker;
        worker?.Suspend();

        this.UpdateJobState(scheduledJob, JobState.Suspended);

        return (JobStatus)scheduledJob.JobInfo.Status.Clone();
      }
    }

    /// <summary>Updates the given job with a new progress value.</summary>
    /// <param name="id">The job identifier.</param>
    /// <param name="progress">The job's new progress.</param>
    /// <returns>True if the value could been updated.</returns>
    public bool UpdateJobProgress(Guid id, float progress)
    {
      // Reject an invalid job id
      if (id == Guid.Empty) return false;

      // Only Update is job exists and process has been changed
      JobInfo jobInfo;
      lock (this.syncRoot)
      {
        var scheduledJob = this.Find(id);
        // An unchanged value is ignored to avoid flooding clients with status events. The
        // comparison is exact, because these are float values.
        if ((scheduledJob != null) && (scheduledJob.Progress != progress))
        {
          scheduledJob.Progress = progress;
          jobInfo = scheduledJob.JobInfo.Clone();
        }
        else
          return false;
      }
      // Careful: OnJobStatusChanged will invoke remote code and that might be bad within the locked range.
      this.OnJobStatusChanged(jobInfo);
      return true;
    }

    /// <summary>Updates a given job.</summary>
    /// <param name="id">The identifier of the job.</param>
    /// <param name="status">A clone of the job's JobStatus instance.</param>
    /// <returns>True if the job has been updated.</returns>
    public bool UpdateJobStatus(Guid id, JobStatus status)
    {
      if (status == null)
        throw new ArgumentNullException(nameof(status));

      if (id == Guid.Empty) return false;
      // Status updates from outside may only move a job into the range from Running through
      // Canceled. Earlier states belong to the queue itself.
      if (status.State < JobState.Running || status.State > JobState.Canceled) return false;

      JobInfo jobInfo = null;
      lock (this.syncRoot)
      {
        var job = this.Find(id);
        if (job != null)
        {
          // The caller's status object replaces the stored one. UpdateJobState then finds the
          // state already equal and usually does nothing, so any sort or finish handling for that
          // state is skipped.
          job.JobInfo.Status = status;
          this.UpdateJobState(job, status.State, false);
          jobInfo = job.JobInfo.Clone();
        }
      }

      if (jobInfo == null) return false;

      this.OnJobStatusChanged(jobInfo);
      return true;
    }
    #endregion

    #region Protected Methods

    /// <summary>Method for raising the JobCreated event.</summary>
    /// <param name="jobInfo">A <see cref="JobInfo"/> instance.</param>
    protected virtual void OnJobCreated(JobInfo jobInfo)
    {
      var handler = this.JobCreated;
      var e = new JobCreatedEventArgs(jobInfo);
      handler?.Invoke(this, e);
    }

    /// <summary>Method for raising the JobDeleted event.</summary>
    /// <param name="jobInfo">A <see cref="JobInfo"/> instance.</param>
    protected virtual void OnJobDeleted(JobInfo jobInfo)
    {
      var handler = this.JobDeleted;
      var e = new JobDeletedEventArgs(jobInfo);
      handler?.Invoke(this, e);
    }

    /// <summary>Method for raising the JobStatusChanged event.</summary>
    /// <param name="jobInfo">A <see cref="JobInfo"/> instance.</param>
    protected virtual void OnJobStatusChanged(JobInfo jobInfo)
    {
      var handler = this.JobStatusChanged;
      var e = new JobStatusChangedEventArgs(jobInfo);
      handler?.Invoke(this, e);
    }

    /// <summary>Throws an ObjectDisposedException exception if this queue instance has been disposed.</summary>
    protected void ThrowIfDisposed()
    {
      // ReSharper disable once InvertIf
      if (this.disposed)
        throw new ObjectDisposedException(this.GetType().FullName);
    }
    #endregion

    #region Private Methods

    /// <summary>Dispatches the next job.</summary>
    /// <returns>The <see cref="TimeSpan"/> until the thread should interrupt idling again.</returns>
    private TimeSpan Dispatch()
    {
      IJobWorker worker = null;

      // Default: Idle for 1 min if no enqueued job is available. Otherwise, just idle until the next one is due.
      var timeUntilNext = TimeSpan.FromMinutes(1);

      lock (this.syncRoot)
      {
        // Only the head of the sorted queue is examined. If the head is not Submitted, nothing is
        // dispatched on this pass, even when later entries are Submitted.
        if (this.collection.TryGetNextSubmitted(out var scheduledJob))
        {
          var now = DateTime.Now;
          // A job due in the future only shortens the wait. For example, a job scheduled 20
          // seconds from now makes the thread sleep 20 seconds instead of the one-minute default.
          if (scheduledJob.Scheduled < now)
          {
            if (scheduledJob.Parent != null)
            {
              // Sub-jobs are dispatched only after their parent has completed.
              var parent = scheduledJob.Parent;
              // The parent reference is used, so a parent that is still queued keeps this sub-job
              // waiting, while one canceled, killed or deleted while queued carries its final state.
              if ((parent == null) || (parent.Status.State < JobState.Completed))
                return timeUntilNext;

              // Any final state beyond Completed, such as Failed, Killed or Canceled, counts as
              // unsuccessful. The child is moved out of the queue without a worker.
              if (parent.Status.State > JobState.Completed)
              {
                // The parent did not complete successfully, so the sub-job is canceled.
                scheduledJob = this.collection.Dispatch();
                this.UpdateJobState(scheduledJob, JobState.Canceled);
                return timeUntilNext;
              }
            }

            scheduledJob = this.collection.Dispatch();

            // Started is set before the worker exists so that Elapsed, and with it TTL expiry, is
            // measured from dispatch. This holds even when worker creation returns null.
            scheduledJob.Status.Started = DateTime.Now;
            worker = this.workerFactory.Value.CreateWorker(this, scheduledJob.JobInfo);
            scheduledJob.Worker = worker;

            // A null worker means the job cannot run. It is marked Canceled, and because that is a
            // final state the trigger is set and the thread loops again.
            this.UpdateJobState(scheduledJob, (worker != null) ? JobState.Running : JobState.Canceled);
            // The job is already out of the queue. The sort is needed because a parent's new state
            // changes how its queued children compare.
            this.Sort();

            timeUntilNext = TimeSpan.Zero;
          }
          else
            timeUntilNext = scheduledJob.Scheduled - now;
        }
      }

      if (worker == null)
        return timeUntilNext;

      // Execute runs outside the lock, so state changes and notifications from the worker can take
      // the lock without deadlocking the dispatcher.
      worker.Execute();

      // After a dispatch the loop runs again at once, so several due jobs are started in one burst
      // rather than one per wait.
      return TimeSpan.Zero; // Call immediately
    }

    /// <summary>Enqueues a job and sorts the queue afterwards.</summary>
    /// <param name="scheduledJob">The new job.</param>
    private void Enqueue(ScheduledJob scheduledJob)
    {
      this.collection.Enqueue(scheduledJob);
      this.Sort();

      this.trigger.Set();
    }

    /// <summary>Find a job by its identifier.</summary>
    /// <param name="id">The identifier of the job to find</param>
    /// <returns>The job if found, otherwise NULL.</returns>
    private ScheduledJob Find(Guid id)
    {
      lock (this.syncRoot)
        return this.collection.Find(id);
    }

    /// <summary>Gets all child jobs of a parent.</summary>
    /// <param name="id">The identifier of the parent job.</param>
    /// <returns>Returns a sequence of all child jobs.</returns>
    private IEnumerable<ScheduledJob> GetChildren(Guid id)
    {
      lock (this.syncRoot)
        return this.collection.GetChildren(id);
    }

    /// <summary>Sorts the queue.</summary>
    private void Sort()
    {
      lock (this.syncRoot)
        this.collection.Sort();
    }

    /// <summary>Callback-method for the clean-up <see cref="Timer"/>.</summary>
    /// <param name="stateInfo">Just a null reference.</param>
    private void TimerTick(object stateInfo)
    {
      // The disposed flag is read without the lock. A tick that races Dispose may still queue
      // deletions, and DeleteJob then throws on the pool thread.
      if (this.disposed) return;

      var obsolete = new List<Guid>();
      lock (this.syncRoot)
      {
        var now = DateTime.Now;
        foreach (var job in this.collection.Dispatched.Values.Where(j => j.State >= JobState.Completed))
        {
          var jobInfo = job.JobInfo;
          var ttl = jobInfo.TTL;
          if ((ttl.Ticks > 0) && ((now - (jobInfo.Status.Started + jobInfo.Status.Elapsed)) > ttl))
            obsolete.Add(jobInfo.Id);
        }
      }
      // Deletion runs on a pool thread because DeleteJob raises events and may kill workers. Each
      // id is looked up again, so a job deleted in the meantime is skipped.
      Task.Run(() =>
      {
        foreach (var id in obsolete)
          this.DeleteJob(id);
      });
    }

    /// <summary>Updates a scheduled job's state.</summary>
    /// <param name="scheduledJob">The job to update.</param>
    /// <param name="newState">The job's new state.</param>
    /// <param name="notify">If true, the changed job state will be committed to the job queue clients.</param>
    private void UpdateJobState(ScheduledJob scheduledJob, JobState newState, bool notify = true)
    {
      JobInfo jobInfo = null;
      lock (this.syncRoot)
      {
        if (scheduledJob.State == newState)
          return; // State is already up to date.

        scheduledJob.State = newState;
        // States before Running are in the queue, so it is re-sorted. Running and Suspended need
        // no further work.
        if (newState < JobState.Running)
          this.Sort();
        else if (newState >= JobState.Completed)
        {
          scheduledJob.Status.Elapsed = DateTime.Now - scheduledJob.Status.Started;

          // The worker is disposed on a pool thread, outside this lock, so a slow disposal cannot
          // stall the queue.
          if (scheduledJob.Worker != null)
            Task.Run(() =>
            {
              scheduledJob.Worker.TryDispose();
              scheduledJob.Worker = null;
            });

          // A finished job may unblock sub-jobs that wait for it, so the dispatcher is woken.
          this.trigger.Set();
        }

        if (notify)
          jobInfo = scheduledJob.JobInfo.Clone();
      }

      if (jobInfo != null)
        this.OnJobStatusChanged(jobInfo);
    }

    /// <summary>Thread-method for handling the job queue.</summary>
    private void Run()
    {
      // Dispatch runs before the disposed check, so one pass can still happen after Dispose sets
      // the trigger. Dispose joins this thread, so it waits for that pass and for any Execute call
      // it starts.
      do
        this.trigger.WaitOne(this.Dispatch());
      while (!this.IsDisposed);
    }
    #endregion

    #region Fields

    private static readonly Lazy<IPersistenceSerializer> Serializer;
    private readonly object syncRoot = new object();
    private readonly Thread thread;
    private readonly Timer timer;
    private readonly AutoResetEvent trigger = new AutoResetEvent(false);
    private readonly Lazy<IJobWorkerFactory> workerFactory = new Lazy<IJobWorkerFactory>(RemotingServiceProvider.GetJobWorkerFactory);

    private Collection collection = new Collection();

    private bool disposed;
    #endregion

    #region Nested Types

    /// <summary>Represents the job queue's collection.</summary>
    // ReSharper disable once InheritdocConsiderUsage
    [Serializable]
    internal sealed class Collection
    {
      #region Constructors
      public Collection()
      {
        this.deleted = new Dictionary<Guid, ScheduledJob>();
        this.dispatched = new Dictionary<Guid, ScheduledJob>();
        this.queue = new List<ScheduledJob>();
      }
      #endregion

      #region Properties

      public Dictionary<Guid, ScheduledJob> Dispatched => this.dispatched;
      public List<ScheduledJob> Queue => this.queue;
      #endregion

      #region Public Methods

      /// <summary>Adds a new scheduledJob to the collection.</summary>
      /// <param name="scheduledJob">The scheduledJob to add.</param>
      public void Add(ScheduledJob scheduledJob)
      {
        // States before Running go to the ordered queue. Later states go to the dispatched map,
        // where a duplicate id throws.
        if (scheduledJob.State < JobState.Running)
        {
          this.queue.Add(scheduledJob);
          return;
        }
        this.dispatched.Add(scheduledJob.JobInfo.Id, scheduledJob);
      }

      /// <summary>Dispatches the scheduledJob having the highest priority.</summary>
      /// <returns>The <see cref="ScheduledJob"/> dispatched.</returns>
      public ScheduledJob Dispatch()
      {
        // The caller must have checked that the queue is not empty, because index 0 is read
        // without a check.
        var scheduledJob = this.queue[0];
        this.queue.RemoveAt(0);
        this.dispatched.Add(scheduledJob.JobInfo.Id, scheduledJob);

        return scheduledJob;
      }

      /// <summary>Enqueues a scheduledJob.</summary>
      /// <param name="scheduledJob">The scheduledJob to enqueue. Must have a state of either New or Submitted.</param>
      public void Enqueue(ScheduledJob scheduledJob)
      {
        this.queue.Add(scheduledJob);
      }

      /// <summary>Finds a job by a given identifier.</summary>
      /// <param name="id">The identifier of the job to find.</param>
      /// <returns>The <see cref="ScheduledJob"/> having the submitted identifier, if available; otherwise, null.</returns>
      public ScheduledJob Find(Guid id)
      {
        if (this.dispatched.TryGetValue(id, out var job))
          return job;

        // Otherwise, it's hopefully within the queue, but here we have to search it through the entire list.
        var s = this.queue.FirstOrDefault(_ => _.JobInfo.Id == id);
        if (s != null)
          return s;

        // Deleted jobs are still found, but carry the Deleted state.
        if (this.deleted != null)
          this.deleted.TryGetValue(id, out job);
        return job;
      }

      /// <summary>Gets all child jobs of a parent.</summary>
      /// <param name="id">The identifier of the parent job.</param>
      /// <returns>Returns a sequence of all child jobs.</returns>
      public IEnumerable<ScheduledJob> GetChildren(Guid id)
      {
        return this.queue.Concat(this.dispatched.Values).Where(s => s.JobInfo.Parent == id).ToList();
      }

      /// <summary>Gets all jobs.</summary>
      /// <returns>A sequence of all known job instances.</returns>
      public IEnumerable<JobInfo> GetJobs()
      {
        return this.dispatched.Values.Concat(this.queue).Select(job => job.JobInfo).OrderByDescending(jobInfo => jobInfo.Scheduled);
      }

      /// <summary>Determines whether a job has been marked as being deleted.</summary>
      /// <param name="id">The identifier of the job to test.</param>
      /// <returns>True, if the job is marked as being deleted; otherwise, false.</returns>
      public bool IsDeleted(Guid id)
      {
        return (this.deleted != null) && this.deleted.ContainsKey(id);
      }

      /// <summary>Removes a job. It gets marked as being deleted, so it is treated as deleted by the queue beyond this instance. Deleted jobs enqueued more than seven days ago are dropped.</summary>
      /// <param name="scheduledJob">The job to remove.</param>
      public void Remove(ScheduledJob scheduledJob)
      {
        // The job is removed from the dispatched map, or from the queue if it is not dispatched.
        if (!this.dispatched.Remove(scheduledJob.JobInfo.Id))
          this.queue.Remove(scheduledJob);
        if (this.deleted == null)
          this.deleted = new Dictionary<Guid, ScheduledJob>();

        // Pruning of deleted entries happens only when something is deleted. Age is measured from
        // Enqueued, not from the time of deletion.
        var expired = DateTime.Now - TimeSpan.FromDays(7);
        foreach (var job in this.deleted.Values.ToList())
        {
          if (job.JobInfo.Enqueued < expired)
            this.deleted.Remove(job.JobInfo.Id);
        }

        scheduledJob.State = JobState.Deleted;
        this.deleted.TryAdd(scheduledJob.JobInfo.Id, scheduledJob);
      }

      /// <summary>Sorts the queue.</summary>
      public void Sort()
      {
        this.queue.Sort();
      }

      /// <summary>Attemps to obtain the next submitted scheduledJob, if available.</summary>
      /// <param name="next">A ScheduledJob instance, or null if none is submitted or available.</param>
      /// <returns>True if the next scheduledJob is in the submitted state; otherwise, false.</returns>
      public bool TryGetNextSubmitted(out ScheduledJob next)
      {
        if (queue.Count > 0)
        {
          next = queue[0];
          if (next.State == JobState.Submitted)
            return true;
        }

        next = null;
        return false;
      }
      #endregion

      #region Fields

      [NonSerialized]
      private Dictionary<Guid, ScheduledJob> deleted;

      [DataMember(Name = "d")]
      private readonly Dictionary<Guid, ScheduledJob> dispatched;

      [DataMember(Name = "q")]
      private readonly List<ScheduledJob> queue;
      #endregion
    }

    /// <summary>Represents a scheduled job.</summary>
    [Serializable]
    internal sealed class ScheduledJob : IComparable<ScheduledJob>
    {
      #region Constructors

      /// <summary>Initializes a new instance of the <see cref="ScheduledJob"/> class.</summary>
      /// <param name="jobInfo">The <see cref="JobInfo"/> instance to wrap.</param>
      /// <param name="parent">The job's optional parent.</param>
      public ScheduledJob(JobInfo jobInfo, ScheduledJob parent)
      {
        if (jobInfo == null)
          throw new ArgumentNullException("jobInfo");

        this.jobInfo = jobInfo;
        this.state = jobInfo.Status.State;
        this.Parent = parent;
      }
      #endregion

      #region Properties

      public JobInfo JobInfo => this.jobInfo;

      public ScheduledJob Parent
      {
        get
        {
          return this.parent;
        }
        set
        {
          this.parent = value;
        }
      }

      public JobPriority Priority => this.jobInfo.Priority;
      public float Progress
      {
        get { return this.Status.Progress; }
        set
        {
          this.Status.Progress = value;
        }
      }
      public Dictionary<string, object> Results { get { return this.results; } set { this.results = value; } }
      public DateTime Scheduled => this.jobInfo.Scheduled;

      public JobState State
      {
        get { return this.state; }
        set
        {
          // The wrapper's state and the status's state are kept in step. Assign State only through
          // this setter, not through Status.State.
          this.Status.State = this.state = value;
        }
      }

      public JobStatus Status => (JobStatus)this.jobInfo.Status;
      public IJobWorker Worker { get { return this.worker; } set { this.worker = value; } }
      #endregion

      #region Public Methods

      /// <summary>Schedules a job.</summary>
      /// <param name="jobInfo">The JobInfo instance to use.</param>
      /// <param name="parent">The job's optional parent.</param>
      /// <returns>Returns a new ScheduledJob instance.</returns>
      public static ScheduledJob Schedule(JobInfo jobInfo, ScheduledJob parent)
      {
        // Scheduling resets the job to Submitted and moves a past Scheduled time up to now, so old
        // requests do not sort ahead of newer ones.
        jobInfo.Enqueued = DateTime.Now;
        ((JobStatus)jobInfo.Status).State = JobState.Submitted;
        if (jobInfo.Scheduled < jobInfo.Enqueued)
          jobInfo.Scheduled = jobInfo.Enqueued;

        return new ScheduledJob(jobInfo, parent);
      }
      #endregion

      #region IComparable Members

      /// <summary>
      /// Orders the queue so the dispatcher's head is the job to try next. Root jobs sort before
      /// sub-jobs. Among sub-jobs, those whose parent is past Running sort first, so a finished
      /// parent's children are not stuck behind ones that must keep waiting. After that the order
      /// is by state, then by higher priority, then by earlier Scheduled time.
      /// </summary>
      int IComparable<ScheduledJob>.CompareTo(ScheduledJob other)
      {
        // Jobs without a parent come first; among sub-jobs, those whose parent is beyond running come first.
        if (Parent != null)
        {
          if (other.Parent == null)
            return 1;

          var parentDone = Parent.State > JobState.Running;
          var otherParentDone = other.Parent.State > JobState.Running;
          if (parentDone != otherParentDone)
            return parentDone ? -1 : 1;
        }
        else if (other.Parent != null)
          return -1;

        // State sorts ascending, so a Suspended job in the queue sorts after Submitted ones and
        // TryGetNextSubmitted sees it only when nothing Submitted is ahead of it.
        var cmp = State.CompareTo(other.State);
        if (cmp != 0)
          return cmp;

        // The result is negated so a higher priority value sorts earlier. Jobs of equal priority
        // then go in order of Scheduled time.
        cmp = Priority.CompareTo(other.Priority);
        if (cmp != 0)
          return -cmp;

        var scheduled = Scheduled;
        return scheduled.CompareTo(other.Scheduled);
      }
      #endregion

      #region Fields

      [DataMember(Name = "i")]
      private readonly JobInfo jobInfo;

      [DataMember(Name = "p")]
      private ScheduledJob parent;

      [DataMember(Name = "r")]
      private Dictionary<string, object> results;

      [DataMember(Name = "s")]
      private JobState state;

      [NonSerialized]
      private IJobWorker worker;
      #endregion
    }
    #endregion
  }
}
