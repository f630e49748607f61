/*
 * Wraps a remoting job for display in a task manager list, exposing job fields, lazily computed
 * texts taken from the job's arguments, and state properties that raise change notifications. The
 * constructor takes any time the job has already run as an offset, then calls UpdateStatus once.
 * UpdateStatus runs under a lock and copies the state, start time and progress from the job's
 * status. When the job is running it starts a one-second timer and a stopwatch, and it stops both
 * otherwise. The timer handler refreshes Elapsed on each tick and calls UpdateStatus again once
 * the job has left Running.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using Caliburn.Micro;
using Alrinor.Sprout.Remoting.Jobs;
// (namespace in no part) using Alrinor.Sprout.Remoting.Jobs.Arguments;
using Alrinor.Sprout.Utility;
using System.Threading.Tasks;
// (namespace in no part) using Alrinor.Sprout.Dom.Geometry;
using System.Timers;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom.Imaging.Applications;

namespace Alrinor.Sprout.Windows.Components.Tools.TaskManager.ViewModels
{
    public class JobViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Holds one constructor delegate per view-model type, so Create builds each delegate only
        /// on its first use for that type; being static, the cache is shared by all instances.
        /// </summary>
        private static readonly
            ConcurrentDictionary<Type, Func<object, object>> JobViewModelFactory = new();

        /// <summary>
        /// Stays zero unless the status already reports elapsed time, so a job that ran before this
        /// view model existed keeps its earlier total, and stopwatch time is added on top.
        /// </summary>
        private readonly TimeSpan elapsedTimeOffset;
        private readonly FastLazy<string> imageGroupName;

        private readonly FastLazy<string> orthophotoProcessingMode;

        private readonly FastLazy<string> resolution;
        private readonly FastLazy<string> sfmProcessingMode;
        private readonly Stopwatch stopwatch;
        private readonly Timer timer;
        /// <summary>
        /// Serializes UpdateStatus between outside callers and the timer thread, so starting and
        /// stopping the stopwatch and subscribing the timer handler stay paired.
        /// </summary>
        private readonly object updateStatusLock;

        private string displayJobState;
        private TimeSpan elapsed;
        private readonly IJob job;
        private float progress;
        private DateTime started;

        public JobViewModel(IJob job)
        {
            stopwatch = new Stopwatch();
            timer = new Timer(1000);
            updateStatusLock = new object();

            this.job = job ?? throw new ArgumentNullException(nameof(job));

            // Each lazy reads the job arguments on first access only, so later changes to the
            // arguments are not reflected.
            imageGroupName = new FastLazy<string>(() =>
                this.job.Arguments.TryGetValue(Strings.ImageGroupName, out var v) && v is string name
                    ? name
                    : string.Empty);

            // Shared by the three lazies below; it is null when the key is missing or the stored
            // value is not an IMvsProcessingParameter.
            var mvsProcessingParameter = new FastLazy<IMvsProcessingParameter>(() => job.Arguments.TryGetValue(Strings.MvsProcessingParameter, out var v)
                ? v as IMvsProcessingParameter
                : null);

            // A translation is shown only when the parameter exists and the CoereSfmProcessingMode
            // key is absent; in every other case a dash is shown.
            sfmProcessingMode =
                new FastLazy<string>(() => mvsProcessingParameter.Value != null &&
                                           !job.Arguments.ContainsKey(Strings.CoereSfmProcessingMode)
                    ? Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(mvsProcessingParameter.Value.SfmProcessingMode)
                    : Windows.Components.Properties.Resources.Dash
                );

            // The stored value is unboxed straight to MvsProcessingTask, so it must hold that enum
            // type. A dash is shown unless that value is CreateOrthophoto.
            orthophotoProcessingMode =
                new FastLazy<string>(() => mvsProcessingParameter.Value != null &&
                                           job.Arguments.TryGetValue(Strings.CoereOrthoProcessingMode, out var v) &&
                                           (MvsProcessingTask)v == MvsProcessingTask.CreateOrthophoto
                    ? Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(mvsProcessingParameter.Value
                        .OrthophotoProcessingMode)
                    : Windows.Components.Properties.Resources.Dash);

            resolution =
                new FastLazy<string>(() => mvsProcessingParameter.Value == null
                    ? Windows.Components.Properties.Resources.Dash
                    : Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(mvsProcessingParameter.Value.Resolution));

            if (job.Status.Elapsed != TimeSpan.Zero)
                elapsedTimeOffset = job.Status.Elapsed;

            // ProjectName takes the string stored under Strings.CreatorMachine and falls back to
            // an empty string when the key is missing or the value is not a string.
            if (job.Arguments.TryGetValue(Strings.CreatorMachine, out var value) && value is string s)
                ProjectName = s;
            else
                ProjectName = string.Empty;
                
            // For a job that is already running, Elapsed shows only the offset until the first
            // timer tick adds stopwatch time.
            Elapsed = elapsedTimeOffset;
            UpdateStatus();
        }

        public Guid AssetId => job.AssetId;

        public string CreatorMachine => job.CreatorMachineName;

        public string DisplayJobState
        {
            get => displayJobState;
            private set
            {
                // Assigning an unchanged text raises no change notification.
                if (string.Equals(displayJobState, value))
                    return;

                displayJobState = value;
                NotifyOfPropertyChange(nameof(DisplayJobState));
            }
        }

        public TimeSpan Elapsed
        {
            get => elapsed;
            private set
            {
                if (object.Equals(elapsed, value))
                    return;

                elapsed = value;
                NotifyOfPropertyChange(nameof(Elapsed));
            }
        }

        public string ImageGroupName => imageGroupName.Value;
        public Guid JobId => job.Id;
        public string JobName => job.Name;

        public string Machine => job.CreatorMachineName;

        public string OrthophotoProcessingMode => orthophotoProcessingMode.Value;

        public float Progress
        {
            get => progress;
            private set
            {
                // The tolerance comparison suppresses notifications for progress changes too small
                // to matter.
                if (MathPrecision.AlmostEqual(progress, value))
                    return;

                progress = value;
                NotifyOfPropertyChange(nameof(Progress));
            }
        }

        public string ProjectName { get; }

        public string Resolution => resolution.Value;

        public DateTime Scheduled => job.Scheduled;

        public string SfmProcessingMode => sfmProcessingMode.Value;

        public DateTime Started
        {
            get => started;
            private set
            {
                if (object.Equals(started, value))
                    return;

                started = value;
                NotifyOfPropertyChange(nameof(Started));
            }
        }

        public string UserName => job.UserName;

        /// <summary>
        /// On the first call for a given T, this builds a delegate for T's constructor taking IJob,
        /// or throws ArgumentException naming the type if none can be made. Later calls reuse the
        /// cached delegate.
        /// </summary>
        internal static T Create<T>(IJob job)
            where T : JobViewModel
        {
            var type = typeof(T);
            return (T)JobViewModelFactory.GetOrAdd(type,
                    t => Alrinor.Sprout.Utility.DelegateFactory.CreateConstructor(typeof(T), typeof(IJob)) ??
                         throw new ArgumentException(Strings.CreateInstanceForViewModelFailed, type.Name))
                .Invoke(job);
        }

        /// <summary>
        /// Aborted, Completed, Failed and Canceled jobs allow no action. Otherwise Resume is
        /// allowed only while Suspended, Suspend only when job.CanSuspend is true, and any other
        /// action is refused. For example, a running job that can suspend returns true for Suspend
        /// and false for Resume.
        /// </summary>
        internal bool CanExecuteAction(JobAction action)
        {
            var jobState = job.Status.State;
            switch (jobState)
            {
                case JobState.Aborted:
                case JobState.Completed:
                case JobState.Failed:
                case JobState.Canceled:
                    return false;
                default:
                    if (action != JobAction.Resume)
                        return action == JobAction.Suspend && job.CanSuspend;

                    return job.Status.State == JobState.Suspended;
            }
        }

        /// <summary>
        /// A refused action yields an already completed task rather than an exception; allowed
        /// actions run on the thread pool, so the caller is not blocked by the remote call.
        /// </summary>
        internal Task ExecuteAction(JobAction action)
        {
            if (!CanExecuteAction(action))
                return Task.CompletedTask;

            switch (action)
            {
                case JobAction.Suspend:
                    return Task.Run(Suspend);
                case JobAction.Resume:
                    return Task.Run(Resume);
                default:
                    throw new NotSupportedException($"JobAction.{action} is not supported.");
            }
        }

        /// <summary>
        /// Returns early when timing is not running, so the handler is never removed twice and the
        /// accumulated stopwatch time is kept.
        /// </summary>
        internal void OnServiceUnavailable()
        {
            if (!stopwatch.IsRunning)
                return;

            stopwatch.Stop();
            timer.Stop();
            timer.Elapsed -= OnTimerElapsed;
        }

        internal void UpdateStatus()
        {
            var isTaken = false;
            try
            {
                // Passing isTaken by ref lets the finally block release the lock only if it was
                // actually acquired.
                System.Threading.Monitor.Enter(updateStatusLock, ref isTaken);

                var status = (IJobStatus)job.Status;

                DisplayJobState = EnumTranslationProvider.GetTranslation(status.State);
                Started = status.Started;
                // The status fraction is scaled to a percentage, e.g. 0.42 becomes 42.
                Progress = 100f * status.Progress;

                if (job.Status.State == JobState.Running)
                {
                    // The IsRunning check makes this a one-time transition, so repeated calls
                    // while running do not subscribe the handler twice.
                    if (!stopwatch.IsRunning)
                    {
                        timer.Elapsed += OnTimerElapsed;
                        timer.Start();
                        stopwatch.Start();
                    }
                }
                else
                {
                    // A completed job shows 100 no matter what fraction the status reported.
                    if (job.Status.State == JobState.Completed)
                        Progress = 100;

                    // The stopwatch is stopped but not reset, so time keeps adding up across
                    // suspend and resume; e.g. a 5-minute offset plus 3 minutes of running gives 8
                    // minutes.
                    stopwatch.Stop();
                    timer.Stop();
                    timer.Elapsed -= OnTimerElapsed;
                    Elapsed = elapsedTimeOffset + stopwatch.Elapsed;
                }
            }
            finally
            {
                if (isTaken)
                    System.Threading.Monitor.Exit(updateStatusLock);
            }
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread; once the job has left Running, UpdateStatus stops the timer
            // and the stopwatch, so the line after it writes the final total.
            if (job.Status.State != JobState.Running)
                UpdateStatus();

            Elapsed = elapsedTimeOffset + stopwatch.Elapsed;
        }

        /// <summary>
        /// Resume and Suspend are only called through ExecuteAction, after CanExecuteAction has
        /// approved the action.
        /// </summary>
        private void Resume()
        {
            job.Resume();
        }

        private void Suspend()
        {
            job.Suspend();
        }
    }
}
