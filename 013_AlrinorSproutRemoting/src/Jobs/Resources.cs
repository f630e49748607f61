/*
 * Fixed English format strings for worker logs and errors. Their numbered placeholders follow .NET
 * composite formatting, so a caller must pass at least as many arguments as the highest index plus
 * one.
 */
namespace Alrinor.Sprout.Remoting.Jobs
{
    /// <summary>
    /// Log and error message formats of the job workers ({0} worker type, {1} worker kind, {2} job).
    /// </summary>
    internal static class Resources
    {
        internal static class ResourceIdentifier
        {
            public const string WorkerAlreadyExecuting = "Worker {0} ({1}) has already been executed.";
            public const string WorkerExecute = "Executing worker {0} ({1}) for job {2}.";
            /// <summary>
            /// Takes only {0}, unlike the state messages around it.
            /// </summary>
            public const string WorkerJobTypeNotSupported = "Worker {0} gives no process to start.";
            public const string WorkerKill = "Killing worker {0} ({1}) of job {2}.";
            public const string WorkerResume = "Resuming worker {0} ({1}) of job {2}.";
            public const string WorkerResumeNotSupported = "Worker {0} of kind {1} cannot be resumed.";
            public const string WorkerSuspend = "Suspending worker {0} ({1}) of job {2}.";
            public const string WorkerSuspendNotSupported = "Worker {0} of kind {1} cannot be suspended.";
            /// <summary>
            /// Has no placeholder and ends in a space, so further text is appended to it rather
            /// than formatted in.
            /// </summary>
            public const string WorkerProcessStart = "Starting job process ";
            /// <summary>
            /// {0} here is the exit code, not the worker type named in the class comment.
            /// </summary>
            public const string WorkerProcessExitCode = "Job process exited with code {0}.";
            /// <summary>
            /// {0} here follows "Job process" and does not stand for the worker type.
            /// </summary>
            public const string WorkerProcessFailure = "Job process {0} failed.";
        }
    }
}
