using System;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines a class to provide job contract information.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class ExportJobWorkerAttribute : ExportAttribute {
    /// <summary>
    /// Nothing in this class assigns the field, so JobTypeId keeps its default value here.
    /// </summary>
    private readonly Guid jobTypeId;

    /// <summary>
    /// Gets the job type identifier.
    /// </summary>
    public Guid JobTypeId {
      get { return jobTypeId; }
    }
  }
}
