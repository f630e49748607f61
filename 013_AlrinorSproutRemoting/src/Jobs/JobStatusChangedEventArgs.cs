using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines the arguments of a job status change notification.
  /// </summary>
  [Serializable]
  public sealed class JobStatusChangedEventArgs : EventArgs {
    /// <summary>
    /// Registers the serialization encoders once per type load, before any instance can be created
    /// or deserialized.
    /// </summary>
    static JobStatusChangedEventArgs() {
      Serialization.RegisterEncoders();
    }

    /// <summary>
    /// The client is not serialized, so after a round trip Client is null and only Status is
    /// carried.
    /// </summary>
    [NonSerialized]
    private readonly IJobClient client;
    /// <summary>
    /// The short data member name keeps the serialized payload small; renaming it breaks
    /// compatibility with existing peers.
    /// </summary>
    [DataMember(Name = "s")]
    private readonly IDictionary<Guid, IJobStatus> status;

    /// <summary>
    /// Initializes a new instance of the <see cref="JobStatusChangedEventArgs"/> class
    /// using the specified parameter values.
    /// </summary>
    /// <param name="client">The instance owning the monitor service.</param>
    /// <param name="status">The status being checked.</param>
    /// <exception cref="ArgumentNullException">
    /// Occurs when <paramref name="client"/> or <paramref name="status"/> is null.
    /// </exception>
    internal JobStatusChangedEventArgs(IJobClient client, IDictionary<Guid, IJobStatus> status) {
      if (client == null)
        throw new ArgumentNullException(@"client");
      if (status == null)
        throw new ArgumentNullException(@"status");
      this.client = client;
      this.status = status;
    }

    /// <summary>
    /// This overload leaves client unset, so Client returns null for events built from a plain
    /// status map.
    /// </summary>
    internal JobStatusChangedEventArgs(Dictionary<Guid, IJobStatus> status) {
      if (status == null)
        throw new ArgumentNullException(@"status");
      this.status = status;
    }

    /// <summary>
    /// Wraps a single job as a one-entry map keyed by its Id, so handlers read one shape whether
    /// one or many jobs changed.
    /// </summary>
    internal JobStatusChangedEventArgs(JobInfo jobInfo) {
      if (jobInfo == null)
        throw new ArgumentNullException(@"jobInfo");
      status = new Dictionary<Guid, IJobStatus>{{ jobInfo.Id, jobInfo.Status }};
    }

    /// <summary>
    /// Gets the instance raising the event.
    /// </summary>
    public IJobClient Client {
      get { return client; }
    }
    /// <summary>
    /// Gets the results of the job status checks.
    /// </summary>
    public IDictionary<Guid, IJobStatus> Status {
      get { return status; }
    }
  }
}
