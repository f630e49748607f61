using System;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines a class to provide job contract information.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class ExportJobWorkerAttribute : ExportAttribute {
    private readonly Guid jobTypeId;

    /// <summary>
    /// Exports the worker as an <see cref="IJobWorker"/> for the job type it serves.
    /// </summary>
    /// <param name="jobTypeId">The job type identifier, a GUID string.</param>
    public ExportJobWorkerAttribute(string jobTypeId) : base(typeof(IJobWorker)) {
      this.jobTypeId = Guid.Parse(jobTypeId);
    }

    /// <summary>
    /// Gets the job type identifier.
    /// </summary>
    public Guid JobTypeId {
      get { return jobTypeId; }
    }
  }
}
