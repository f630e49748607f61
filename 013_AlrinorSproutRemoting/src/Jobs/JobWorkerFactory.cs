namespace Alrinor.Sprout.Remoting.Jobs
{
  using System;
  using System.Collections.Concurrent;
  using System.Linq;
  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// Default implementation of a job worker factory.
  /// </summary>
  public sealed class JobWorkerFactory : IJobWorkerFactory
  {
    /// <summary>
    /// The logger instance.
    /// </summary>
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The factories to construct new job workers.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, Func<JobQueue, JobInfo, IJobWorker>> factories = new ConcurrentDictionary<Guid, Func<JobQueue, JobInfo, IJobWorker>>();

    /// <summary>
    /// Initializes a new instance of the <see cref="JobWorkerFactory"/> class.
    /// </summary>
    public JobWorkerFactory()
    {
      // Every exported IJobWorker type is registered once, at construction; types registered later
      // need an explicit RegisterWorker call.
      foreach (var jobWorkerType in ((IServiceLocator2)ServiceProvider.Current).GetExportedTypes<IJobWorker>())
      {
        this.RegisterWorker(jobWorkerType);
      }
    }

    /// <summary>
    /// Creates a new job worker for the specified job type.
    /// </summary>
    /// <param name="jobQueue">The job queue.</param>
    /// <param name="jobInfo">The job info.</param>
    /// <returns>
    /// The job worker instance.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">The jobInfo parameter is null.</exception>
    public IJobWorker CreateWorker(JobQueue jobQueue, JobInfo jobInfo)
    {
      if (jobInfo == null)
      {
        throw new ArgumentNullException("jobInfo");
      }

      Func<JobQueue, JobInfo, IJobWorker> factory;
      // Lookup is by job type id, so all jobs of one type share a single worker constructor.
      if (!this.factories.TryGetValue(jobInfo.TypeId, out factory))
      {
        JobWorkerFactory.Logger.Warn("Worker for job {0} not found", jobInfo.TypeId);
        // Callers get null rather than an exception when no worker exists for the job type.
        return null;
      }

      if (factory == null)
      {
        JobWorkerFactory.Logger.Warn("Worker for job {0} not found", jobInfo.TypeId);
        return null;
      }

      // The lambda defers formatting, so the string is only built when debug logging is enabled.
      JobWorkerFactory.Logger.Debug(() => String.Format("Creating worker for job type {0}...", jobInfo.TypeId));

      return factory(jobQueue, jobInfo);
    }

    /// <summary>
    /// Registers the worker.
    /// </summary>
    /// <param name="jobWorkerType">Type of the job worker.</param>
    public void RegisterWorker(Type jobWorkerType)
    {
      // A null type yields a null export and returns silently, without a warning.
      var export = jobWorkerType?.GetCustomAttributes(typeof(ExportJobWorkerAttribute), false).FirstOrDefault() as ExportJobWorkerAttribute;
      if (export == null)
      {
        if (jobWorkerType != null)
        {
          JobWorkerFactory.Logger.Warn("Type {0} is a job worker that is not derived from IJobWorker", jobWorkerType);
        }

        return;
      }

      Func<object, object, object> factory = DelegateFactory.CreateConstructor(jobWorkerType, typeof(JobQueue), typeof(JobInfo));
      // A type without a constructor taking (JobQueue, JobInfo) is skipped without a log entry.
      if (factory == null)
      {
        return;
      }

      // The first registration for a job type id wins; a later type with the same id is ignored
      // and only logged.
      if (!this.factories.TryAdd(export.JobTypeId, (queue, info) => (IJobWorker)factory(queue, info)))
      {
        JobWorkerFactory.Logger.Warn("Job worker {0} already registered", export.JobTypeId, jobWorkerType);
      }
    }
  }
}
