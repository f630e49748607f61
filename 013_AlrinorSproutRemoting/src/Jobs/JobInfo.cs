/*
 * Holds the serializable description of a job: its request data, arguments, scheduling times and
 * current status. The constructor gives each instance a fresh id and allows suspension, and Create
 * then fills the remaining fields from a JobRequest. Id, arguments and the request data have
 * getters only, while CanSuspend, Enqueued, Scheduled and Status can be changed after creation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting.Jobs
{
  [Serializable]
  public sealed class JobInfo
  {
    /// <summary>
    /// The field is readonly, so only the constructor sets it, and every JobInfo, including each
    /// one from Create, gets a new Guid.
    /// </summary>
    [DataMember(Name = "id")]
    private readonly Guid id;

    /// <summary>
    /// Create stores the request's own dictionary reference, so a change made through either object
    /// is seen by both.
    /// </summary>
    [DataMember(Name = "a")]
    private Dictionary<string, object> arguments;

    [DataMember(Name = "ai")]
    private Guid assetId;

    [DataMember(Name = "cs")]
    private bool canSuspend;

    [DataMember(Name = "cmn")]
    private string creatorMachineName;

    [DataMember(Name = "dte")]
    private DateTime enqueued;

    [DataMember(Name = "mn")]
    private string machineName;

    [DataMember(Name = "n")]
    private string name;

    [DataMember(Name = "p")]
    private Guid parent;

    [DataMember(Name = "jp")]
    private JobPriority priority;

    [DataMember(Name = "dts")]
    private DateTime scheduled;

    /// <summary>
    /// The status is stored as the concrete JobStatus, and the Status setter casts any IJobStatus
    /// it receives to that type.
    /// </summary>
    [DataMember(Name = "s")]
    private JobStatus status;

    [DataMember(Name = "ttl")]
    private TimeSpan ttl;

    [DataMember(Name = "tid")]
    private Guid typeId;

    [DataMember(Name = "un")]
    private string userName;

    public Dictionary<string, object> Arguments
    {
      get { return this.arguments; }
    }

    public Guid AssetId
    {
      get { return this.assetId; }
    }

    public bool CanSuspend
    {
      get { return this.canSuspend; }
      set { this.canSuspend = value; }
    }

    public string CreatorMachineName
    {
      get { return this.creatorMachineName; }
    }

    public DateTime Enqueued
    {
      get { return this.enqueued; }
      set { this.enqueued = value; }
    }

    public Guid Id
    {
      get { return this.id; }
    }

    public string MachineName
    {
      get { return this.machineName; }
    }

    public string Name
    {
      get { return this.name; }
    }

    public Guid Parent
    {
      get { return this.parent; }
    }

    public JobPriority Priority
    {
      get { return this.priority; }
    }

    public DateTime Scheduled
    {
      get { return this.scheduled; }
      set { this.scheduled = value; }
    }

    public IJobStatus Status
    {
      get { return this.status; }
      set { this.status = (JobStatus) value; }
    }

    public TimeSpan TTL
    {
      get { return this.ttl; }
    }

    public Guid TypeId
    {
      get { return this.typeId; }
    }

    public string UserName
    {
      get { return this.userName; }
    }

    public static JobInfo Create(JobRequest jobRequest)
    {
      if (jobRequest == null) throw new ArgumentNullException(nameof (jobRequest));
      // The object initializer runs after the constructor, so id and canSuspend = true are already
      // set, and canSuspend is not taken from the request. The creator machine name comes from the
      // process that calls Create, while the machine name comes from the request.
      return new JobInfo()
      {
        name = jobRequest.JobName,
        assetId = jobRequest.AssetId,
        arguments = jobRequest.Arguments,
        userName = jobRequest.UserName,
        machineName = jobRequest.MachineName,
        parent = jobRequest.Parent,
        priority = jobRequest.Priority,
        Status = (IJobStatus) new JobStatus(),
        ttl = jobRequest.TTL,
        typeId = jobRequest.TypeId,
        creatorMachineName = Environment.MachineName
      };
    }

    /// <summary>
    /// These defaults apply to every instance, including ones not built through Create.
    /// </summary>
    public JobInfo()
    {
      this.id = Guid.NewGuid();
      this.canSuspend = true;
    }
  }
}
