namespace Alrinor.Sprout.Remoting.Jobs
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Describes a deleted job.
  /// </summary>
  [Serializable]
  public sealed class JobDeletedEventArgs : EventArgs
  {
    /// <summary>
    /// The internal job id
    /// </summary>
    [DataMember(Name = "j")]
    private readonly Guid jobId;

    /// <summary>
    /// Runs once before the first instance is created or serialized, so the encoders are registered
    /// before any serialization of this type.
    /// </summary>
    static JobDeletedEventArgs()
    {
      Serialization.RegisterEncoders();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobDeletedEventArgs"/> class.
    /// </summary>
    /// <param name="jobInfo">The job info.</param>
    internal JobDeletedEventArgs(JobInfo jobInfo)
    {
      if (jobInfo == null)
      {
        throw new ArgumentNullException("jobInfo");
      }

      // Only the id is kept, so the event does not hold on to the deleted job's other data.
      this.jobId = jobInfo.Id;
    }

    /// <summary>
    /// Gets the job id.
    /// </summary>
    public Guid JobId
    {
      get
      {
        return this.jobId;
      }
    }
  }
}
