/*
 * Presents one job to client code as an IJob, backed by a JobInfo snapshot. Most properties read
 * that snapshot without contacting the service. Results and the control methods need a Client and
 * go to the service. The snapshot's Status is refreshed from the dictionary a control call
 * returns, and from status-changed messages passed to Listen.
 */
using Alrinor.Sprout.Remoting.Generic;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Remoting.Jobs
{
  public sealed class Job : ClientObject<IJobClientService, JobStatusChangedEventArgs>, IJob
  {
    /// <summary>
    /// Every getter reads this snapshot, and only its Status is rewritten here, by Listen and
    /// UpdateStatus.
    /// </summary>
    private readonly JobInfo jobInfo;

    /// <summary>
    /// A null JobInfo is rejected at once because every property dereferences it.
    /// </summary>
    internal Job(JobInfo jobInfo)
    {
      if (jobInfo == null)
        throw new ArgumentNullException(nameof (jobInfo));
      this.jobInfo = jobInfo;
    }

    public IDictionary<string, object> Arguments
    {
      get { return this.jobInfo.Arguments; }
    }

    public Guid AssetId
    {
      get { return this.jobInfo.AssetId; }
    }

    public bool CanSuspend
    {
      get { return this.jobInfo.CanSuspend; }
    }

    public string CreatorMachineName
    {
      get { return this.jobInfo.CreatorMachineName; }
    }

    public DateTime Enqueued
    {
      get { return this.jobInfo.Enqueued; }
    }

    public Guid Id
    {
      get { return this.jobInfo.Id; }
    }

    public string MachineName
    {
      get { return this.jobInfo.MachineName; }
    }

    public string Name
    {
      get { return this.jobInfo.Name; }
    }

    public Guid Parent
    {
      get { return this.jobInfo.Parent; }
    }

    public JobPriority Priority
    {
      get { return this.jobInfo.Priority; }
    }

    public IDictionary<string, object> Results
    {
      get
      {
        // Results is not cached: each read needs a Client and makes a fresh service call.
        this.ThrowIfNotValid();
        return this.Client.Service.GetJobResults(this.Id);
      }
    }

    public DateTime Scheduled
    {
      get { return this.jobInfo.Scheduled; }
    }

    public IJobStatus Status
    {
      get { return (IJobStatus) this.jobInfo.Status; }
    }

    public TimeSpan TTL
    {
      get { return this.jobInfo.TTL; }
    }

    public Guid TypeId
    {
      get { return this.jobInfo.TypeId; }
    }

    public string UserName
    {
      get { return this.jobInfo.UserName; }
    }

    public void Cancel()
    {
      this.ThrowIfNotValid();
      // The service takes a batch of ids, so this sends a one-element array and keeps only this
      // job's entry from the reply.
      this.UpdateStatus(this.Service.CancelJobs(new Guid[1]
      {
        this.Id
      }));
    }

    public void Kill()
    {
      this.ThrowIfNotValid();
      this.UpdateStatus(this.Service.KillJobs(new Guid[1]
      {
        this.Id
      }));
    }

    public override void Listen(object sender, JobStatusChangedEventArgs message)
    {
      IJobStatus jobStatus;
      // A message may carry statuses for many jobs or none, and a null map or one without this Id
      // leaves the status unchanged.
      if (message.Status == null || !message.Status.TryGetValue(this.Id, out jobStatus))
        return;
      this.jobInfo.Status = (JobStatus) jobStatus;
    }

    public void Resume()
    {
      this.ThrowIfNotValid();
      this.UpdateStatus(this.Service.ResumeJobs(new Guid[1]
      {
        this.Id
      }));
    }

    public void Suspend()
    {
      this.ThrowIfNotValid();
      this.UpdateStatus(this.Service.SuspendJobs(new Guid[1]
      {
        this.Id
      }));
    }

    /// <summary>
    /// Only members that reach the service call this guard, so the snapshot getters work without a
    /// Client.
    /// </summary>
    private void ThrowIfNotValid()
    {
      if (this.Client == null)
        throw new InvalidOperationException(Messages.ClientMissing);
    }

    private void UpdateStatus(Dictionary<Guid, JobStatus> items)
    {
      JobStatus jobStatus;
      // A null reply or one lacking this Id keeps the previous status.
      if (items == null || !items.TryGetValue(this.Id, out jobStatus))
        return;
      this.jobInfo.Status = jobStatus;
    }
  }
}
