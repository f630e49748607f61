namespace Alrinor.Sprout.Extensions
{
    using System.Threading.Tasks;
    using NLog;

    /// <summary>
    /// Makes faults of tasks that nobody waits for visible in the log.
    /// </summary>
    public static partial class TaskExtensions
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Logs the task's exception as an error if it faults; returns the continuation.
        /// </summary>
        public static Task ContinueWithErrorLogging(this Task task)
        {
            return task.ContinueWith(
                t => Logger.Error(t.Exception, "Background task failed"),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
