namespace Alrinor.Sprout.Remoting.Jobs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;

    using Extensions;

    using NLog;

    /// <summary>
    /// Defines the base implementation for a job worker.
    /// </summary>
    public abstract class JobWorker : IJobWorker, IDisposable
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The cancellation token source.
        /// </summary>
        private readonly Lazy<System.Threading.CancellationTokenSource> cancellationTokenSource = new Lazy<CancellationTokenSource>(() => new System.Threading.CancellationTokenSource());

        /// <summary>
        /// The process.
        /// </summary>
        private readonly Lazy<System.Diagnostics.Process> process = new Lazy<Process>(() => new Process());

        /// <summary>
        /// The thread.
        /// </summary>
        private readonly Lazy<Thread> thread;

        /// <summary>
        /// Whether or not the object is disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Whether the worker is suspended.
        /// </summary>
        private bool suspended;

        /// <summary>
        /// The task.
        /// </summary>
        private Task task;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobWorker"/> class.
        /// </summary>
        /// <param name="jobInfo">The job info.</param>
        /// <param name="jobQueue">The job queue.</param>
        /// <param name="jobWorkerKind">The job worker type.</param>
        protected JobWorker(JobInfo jobInfo, JobQueue jobQueue, JobWorkerKind jobWorkerKind)
        {
            this.JobInfo = jobInfo;
            this.JobQueue = jobQueue;
            this.Kind = jobWorkerKind;

            this.Results = new Dictionary<string, object>();

            this.thread = new Lazy<Thread>(this.ThreadFactory);
        }

        /// <summary>
        /// Gets the results.
        /// </summary>
        public IDictionary<string, object> Results { get; }

        /// <summary>
        /// Gets a value indicating whether cancellation is requested.
        /// </summary>
        protected bool IsCancellationRequested => this.cancellationTokenSource.IsValueCreated && this.cancellationTokenSource.Value.IsCancellationRequested;

        /// <summary>
        /// Gets the job info.
        /// </summary>
        protected JobInfo JobInfo { get; }

        /// <summary>
        /// Gets the job queue.
        /// </summary>
        protected JobQueue JobQueue { get; }

        /// <summary>
        /// Gets the job worker type.
        /// </summary>
        protected JobWorkerKind Kind { get; }

        /// <summary>
        /// Deletes the object.
        /// </summary>
        public virtual void Delete()
        {
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public virtual void Dispose()
        {
            // if already disposed then there is nothing to do
            if (this.disposed)
            {
                return;
            }

            // abort thread
            this.AbortThread();

            // abort running process if any
            this.AbortProcess();

            // abort running task if any
            this.AbortTask();

            // release only if the cancellation token source exists
            if (this.cancellationTokenSource.IsValueCreated)
            {
                this.cancellationTokenSource.Value.Dispose();
            }

            this.disposed = true;
        }

        /// <summary>
        /// Executes the job.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when an invalid operation occurs.</exception>
        public virtual void Execute()
        {
            // check whether object is disposed
            this.ThrowIfDisposed();

            // if the worker has already been executed, it cannot be executed again
            if (this.cancellationTokenSource.IsValueCreated)
            {
                throw new InvalidOperationException(string.Format(Resources.ResourceIdentifier.WorkerAlreadyExecuting, this.GetType(), this.Kind));
            }

            Logger.Debug(() => string.Format(Resources.ResourceIdentifier.WorkerExecute, this.GetType(), this.Kind, this.JobInfo.Id));

            switch (this.Kind)
            {
                case JobWorkerKind.Synchronous:
                    {
                        // execute the job directly
                        this.ExecuteJob();
                        break;
                    }

                case JobWorkerKind.SynchronousProcess:
                    {
                        var startInfo = this.GetProcessStartInfo();
                        if (startInfo == null)
                        {
                            throw new InvalidOperationException(string.Format(Resources.ResourceIdentifier.WorkerJobTypeNotSupported, this.GetType()));
                        }

                        // execute process which is the job
                        this.ExecuteProcess(startInfo);
                        break;
                    }

                case JobWorkerKind.AsynchronousTask:
                    {
                        // execute the job in the task manager
                        this.task = Task.Factory.StartNew(this.ExecuteJob, this.cancellationTokenSource.Value.Token);
                        break;
                    }

                case JobWorkerKind.AsynchronousThread:
                    {
                        // execute job on the thread
                        this.thread.Value.Start();
                        break;
                    }

                case JobWorkerKind.AsynchronousProcess:
                    {
                        var startInfo = this.GetProcessStartInfo();
                        if (startInfo == null)
                        {
                            throw new InvalidOperationException(string.Format(Resources.ResourceIdentifier.WorkerJobTypeNotSupported, this.GetType()));
                        }

                        // execute the job in the task manager
                        this.task = Task.Factory.StartNew(() =>
                                                          {
                                                              try
                                                              {
                                                                  // execute the process in the task manager
                                                                  this.ExecuteProcess(startInfo);

                                                                  // After a killed process the token is cancelled, so
                                                                  // this throws and the task ends cancelled rather
                                                                  // than completed; ExecuteProcess has already skipped
                                                                  // reporting to the queue in that case.
                                                                  this.ThrowIfCancellationRequested();
                                                              }
                                                              finally
                                                              {
                                                                  this.task = null;
                                                              }
                                                          });

                        break;
                    }
            }
        }

        /// <summary>
        /// Kills the object.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when an invalid operation occurs.</exception>
        public virtual void Kill()
        {
            this.ThrowIfDisposed();

            Logger.Debug(() => string.Format(Resources.ResourceIdentifier.WorkerKill, this.GetType(), this.Kind, this.JobInfo.Id));

            switch (this.Kind)
            {
                // Kill on a SynchronousProcess worker must come from another thread, because
                // Execute blocks on WaitForExit on the calling thread until the process ends.
                case JobWorkerKind.SynchronousProcess:
                    {
                        this.AbortProcess();
                        break;
                    }

                case JobWorkerKind.AsynchronousProcess:
                    {
                        this.AbortProcess();
                        this.AbortTask();
                        break;
                    }

                case JobWorkerKind.AsynchronousTask:
                    {
                        this.AbortTask();
                        break;
                    }

                case JobWorkerKind.AsynchronousThread:
                    {
                        this.AbortThread();
                        break;
                    }
                // Synchronous jobs run on the caller's thread and cannot be stopped from here, so
                // Kill is a silent no-op for them.
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Resumes the object.
        /// </summary>
        public virtual void Resume()
        {
            this.ThrowIfDisposed();

            // if object is not suspended then the request is ignored
            if (this.suspended == false)
            {
                return;
            }

            Logger.Debug(() => string.Format(Resources.ResourceIdentifier.WorkerResume, this.GetType(), this.Kind, this.JobInfo.Id));

            switch (this.Kind)
            {
                case JobWorkerKind.SynchronousProcess:
                case JobWorkerKind.AsynchronousProcess:
                    // The flag is cleared only after the resume call returns, so if it throws the
                    // worker is still treated as suspended.
                    this.process.Value.Resume();
                    this.suspended = false;
                    break;
                case JobWorkerKind.AsynchronousThread:
                    this.thread.Value.Resume();
                    this.suspended = false;
                    break;
                case JobWorkerKind.Synchronous:
                case JobWorkerKind.AsynchronousTask:
                default:
                    throw new InvalidOperationException(string.Format(Resources.ResourceIdentifier.WorkerResumeNotSupported, this.GetType(), this.Kind));
            }
        }

        /// <summary>
        /// Suspends the object.
        /// </summary>
        public virtual void Suspend()
        {
            this.ThrowIfDisposed();

            // if object is already suspended then the request is ignored
            if (this.suspended)
            {
                return;
            }

            Logger.Debug(() => string.Format(Resources.ResourceIdentifier.WorkerSuspend, GetType(), Kind, JobInfo.Id));

            switch (this.Kind)
            {
                case JobWorkerKind.SynchronousProcess:
                case JobWorkerKind.AsynchronousProcess:
                    // Suspend and Resume on Process are not members of System.Diagnostics.Process,
                    // so these calls rely on extension methods from the Extensions namespace.
                    this.process.Value.Suspend();
                    this.suspended = true;
                    break;
                case JobWorkerKind.AsynchronousThread:
                    // Thread.Suspend and Thread.Resume are obsolete in .NET Framework and can
                    // freeze the thread while it holds a lock that other code needs.
                    this.thread.Value.Suspend();
                    this.suspended = true;
                    break;
                case JobWorkerKind.Synchronous:
                case JobWorkerKind.AsynchronousTask:
                default:
                    throw new InvalidOperationException(string.Format(Resources.ResourceIdentifier.WorkerSuspendNotSupported, this.GetType(), this.Kind));
            }
        }

        /// <summary>
        /// Invoked when the job has completed.
        /// </summary>
        /// <param name="jobInfo">The job info.</param>
        protected virtual void Completed(JobInfo jobInfo)
        {
        }

        /// <summary>
        /// Invoked when the job failed.
        /// </summary>
        /// <param name="jobInfo">The job info.</param>
        /// <param name="exception">The exception.</param>
        protected virtual void Failed(JobInfo jobInfo, Exception exception)
        {
        }

        /// <summary>
        /// Gets the process start info.
        /// </summary>
        /// <returns><see cref="System.Diagnostics.ProcessStartInfo" />.</returns>
        protected virtual System.Diagnostics.ProcessStartInfo GetProcessStartInfo()
        {
            // Returning null makes both process kinds throw from Execute, so a derived class must
            // override this to use them.
            return null;
        }

        /// <summary>
        /// Runs the job.
        /// </summary>
        /// <param name="jobInfo">The job info.</param>
        protected virtual void Run(JobInfo jobInfo)
        {
        }

        /// <summary>
        /// Throws an exception if cancellation is requested.
        /// </summary>
        protected void ThrowIfCancellationRequested()
        {
            // With no token source yet there is nothing to cancel, so this returns without
            // creating one.
            if (this.cancellationTokenSource.IsValueCreated == false)
            {
                return;
            }

            var token = this.cancellationTokenSource.Value.Token;
            token.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Throws an exception if object is disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed == true)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Updates the job progress.
        /// </summary>
        /// <param name="progress">The progress.</param>
        /// <returns><c>true</c> if progress is updated; otherwise <c>false</c>.</returns>
        protected bool UpdateJobProgress(float progress)
        {
            // The return value is passed through from the queue; false means the queue did not
            // record the progress.
            return this.JobQueue.UpdateJobProgress(this.JobInfo.Id, progress);
        }

        /// <summary>
        /// Aborts the process.
        /// </summary>
        private void AbortProcess()
        {
            if (this.process.IsValueCreated == false)
            {
                return;
            }

            // request job cancellation by signalling cancellation token
            this.cancellationTokenSource.Value.Cancel();

            // kill the process
            try
            {
                this.process.Value.Kill();
            }
            catch (InvalidOperationException)
            {
                // exception is thrown if processs has already exited
            }
        }

        /// <summary>
        /// Aborts the task.
        /// </summary>
        private void AbortTask()
        {
            var runningTask = this.task;
            if (runningTask == null)
            {
                return;
            }

            // request job cancellation by signalling cancellation token
            this.cancellationTokenSource.Value.Cancel();

            try
            {
                // Wait blocks until the job finishes; if Run never checks the token this does not
                // return until the job ends on its own.
                runningTask.Wait();
            }
            catch (AggregateException)
            {
                // exception is thrown if task has been cancelled
            }
        }

        /// <summary>
        /// Aborts the thread.
        /// </summary>
        private void AbortThread()
        {
            if (!this.thread.IsValueCreated)
            {
                return;
            }

            // A thread that has already finished needs no abort, and calling Abort on one that was
            // never started would throw.
            if (this.thread.Value.IsAlive)
            {
                // request job cancellation by signalling cancellation token
                this.cancellationTokenSource.Value.Cancel();

                // ask for thread to stop
                this.thread.Value.Abort();

                // wait for the thread to join
                this.thread.Value.Join();
            }
        }

        /// <summary>
        /// Shared body for the direct, task and thread kinds; cancellation and abort exceptions are
        /// swallowed so a stopped job reports neither completion nor failure.
        /// </summary>
        private void ExecuteJob()
        {
            // execute job
            try
            {
                // execute job
                this.Run(this.JobInfo);

                // invoke derived implementation
                this.Completed(this.JobInfo);

                // update job execution state
                this.JobQueue.SetJobCompleted(this.JobInfo.Id);
            }
            catch (ThreadAbortException)
            {
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                // invoke derived implementation
                this.Failed(this.JobInfo, exception);

                // update job execution state
                this.JobQueue.SetJobFailed(this.JobInfo.Id, exception);
            }
            finally
            {
                // Clearing the field lets Kill and Dispose skip waiting on a task that has ended;
                // on the thread and direct kinds the field is already null.
                this.task = null;
            }
        }

        /// <summary>
        /// Executes the process.
        /// </summary>
        /// <param name="startInfo">The start info.</param>
        private void ExecuteProcess(ProcessStartInfo startInfo)
        {
            // create a new process
            var newProcess = this.process.Value;
            newProcess.StartInfo = startInfo;

            try
            {
                Logger.Debug(() => string.Concat(Resources.ResourceIdentifier.WorkerProcessStart, startInfo.FileName));

                // start process which is the job
                newProcess.Start();

                // wait for the process to exit
                newProcess.WaitForExit();

                // A kill cancels the token before the process exits, so a killed process is never
                // reported as completed or failed.
                if (this.IsCancellationRequested == false)
                {
                    // Only exit code 0 counts as success; any other code, such as 1 or a negative
                    // value, is reported as a failure with a null exception.
                    if (newProcess.ExitCode == 0)
                    {
                        // invoke derived implementation
                        this.Completed(this.JobInfo);

                        // update job execution state
                        this.JobQueue.SetJobCompleted(this.JobInfo.Id);
                    }
                    else
                    {
                        Logger.Debug(() => string.Format(Resources.ResourceIdentifier.WorkerProcessExitCode, newProcess.ExitCode));

                        // invoke derived implementation
                        this.Failed(this.JobInfo, null);

                        // update job execution state
                        this.JobQueue.SetJobFailed(this.JobInfo.Id, null);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception, Resources.ResourceIdentifier.WorkerProcessFailure, startInfo.FileName);

                // update job execution state
                this.JobQueue.SetJobFailed(this.JobInfo.Id, exception);
            }
        }

        /// <summary>
        /// Creates and returns a <see cref="Thread" />.
        /// </summary>
        /// <returns><see cref="Thread" />.</returns>
        private Thread ThreadFactory()
        {
            var thread = new Thread(this.ExecuteJob);
            return thread;
        }
    }
}
