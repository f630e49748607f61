using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines the contents of a request for starting a job.
  /// </summary>
  [Serializable]
  public sealed class JobRequest {
    /// <summary>
    /// Initializes a new instance of the <see cref="JobRequest"/> class
    /// using the specified parameter values.
    /// </summary>
    /// <param name="typeId">The identifier of a job type</param>
    public JobRequest(Guid typeId) {
      // Machine and user default to the current process environment; callers may overwrite them
      // afterwards since the fields are public.
      AssetId = Guid.Empty;
      MachineName = Environment.MachineName;
      UserName = Environment.UserName;
      TypeId = typeId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobRequest"/> class
    /// using the specified parameter values.
    /// </summary>
    /// <param name="typeId">The identifier of a job type</param>
    /// <exception cref="ArgumentException">
    /// Occurs when <paramref name="typeId"/> is null or empty.
    /// </exception>
    /// <exception cref="FormatException">
    /// Occurs when <paramref name="typeId"/> is not a valid GUID.
    /// </exception>
    public JobRequest(string typeId) {
      // Defaults are assigned before validation, but a failed check throws and no instance
      // escapes.
      AssetId = Guid.Empty;
      MachineName = Environment.MachineName;
      UserName = Environment.UserName;
      // Null and empty both raise ArgumentNullException, which derives from the documented
      // ArgumentException.
      if (string.IsNullOrEmpty(typeId))
        throw new ArgumentNullException(@"typeId");
      // Guid.Parse throws FormatException for text that is not a GUID, such as "job-1".
      TypeId = Guid.Parse(typeId);
    }

    /// <summary>
    /// Gets or sets the arguments to pass to the job.
    /// </summary>
    [DataMember(Name = "a")]
    public Dictionary<string, object> Arguments;
    /// <summary>
    /// Gets or sets the identifier of the target asset.
    /// </summary>
    [DataMember(Name = "ai")]
    public Guid AssetId;
    /// <summary>
    /// Gets or sets the identifier of the job if non-instantiable.
    /// </summary>
    [DataMember(Name = "jn")]
    public string JobName;
    /// <summary>
    /// Gets or sets the machine name to use.
    /// </summary>
    [DataMember(Name = "mn")]
    public string MachineName;
    /// <summary>
    /// Gets or sets the identifier of the parent job.
    /// </summary>
    [DataMember(Name = "p")]
    public Guid Parent;
    /// <summary>
    /// Gets or sets the job priority.
    /// </summary>
    [DataMember(Name = "jp")]
    public JobPriority Priority;
    /// <summary>
    /// Gets or sets the execution date/time.
    /// </summary>
    [DataMember(Name = "dts")]
    public DateTime Scheduled;
    /// <summary>
    /// Gets or sets the job time to live.
    /// </summary>
    [DataMember(Name = "ttl")]
    public TimeSpan TTL;
    /// <summary>
    /// Gets or sets the identifier of the job type.
    /// </summary>
    [DataMember(Name = "tid")]
    public Guid TypeId;
    /// <summary>
    /// Gets or sets the user name to use.
    /// </summary>
    [DataMember(Name = "un")]
    public string UserName;
  }
}
