/*
 * Runs tree-building work on one background task at a time, with the task and its token source
 * guarded by syncRoot. Each Start method first calls CancelTask, which takes the current task out
 * of the fields, signals cancellation if it is still running, and returns without waiting for it.
 * The new task is stored only if the field is still null after that. A clear task is stored with a
 * null token source, so a later call awaits it in the background instead of cancelling it. After a
 * running update is cancelled, the next create-or-update run rebuilds the trees instead of
 * updating them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;

using Execute = Caliburn.Micro.Execute;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    internal sealed class TreeBuilderTaskManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Guards task and cancellationTokenSource; every read or swap of the pair happens under
        /// this lock so the two stay consistent.
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// Null when no task is stored, or when the stored task is a clear task, which CancelTask
        /// then treats as not cancellable.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private Task task;

        public TreeBuilderTaskManager()
        {
            this.syncRoot = new object();
            // Resolved once at construction; each create-or-update run asks it for the current
            // project document context.
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        }


        #region Methods

        public void StartClearTask(TreeBuilderBase treeBuilder)
        {
            // CancelTask does not wait, so a detached older task may still be finishing while the
            // clear runs.
            this.CancelTask();

            bool entered = false;
            object @lock = this.syncRoot;

            try
            {
                // The ref flag becomes true only once the lock is taken, so the finally block
                // releases it only in that case.
                Monitor.Enter(@lock, ref entered);

                // Another thread may have stored a task between CancelTask and this lock; the new
                // request is then dropped.
                if (this.task == null)
                {
                    // CancellationToken.None and the null token source mark this as a task that
                    // CancelTask waits on rather than cancels.
                    this.task = Task.Run(() => treeBuilder.Clear(), CancellationToken.None);
                    this.cancellationTokenSource = null;
                }
            }
            finally
            {
                if (entered)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        public void StartCreateOrUpdateTask(TreeBuilderBase treeBuilder, ModelChangedEventArgs message)
        {
            // True only when a still-running task with a token source was signalled; the cancelled
            // work may be partial, so this run then rebuilds the trees.
            bool cancelled = this.CancelTask();

            bool entered = false;
            object @lock = this.syncRoot;

            try
            {
                Monitor.Enter(@lock, ref entered);

                if (this.task == null)
                {
                    var newCancellationTokenSource = new CancellationTokenSource();

                    void action()
                    {
                        Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() =>
                        {
                            var context = this.documentContextManager.GetProjectDocumentContext();
                            var modelContext = DomainItemViewModelContextProvider.Instance.GetViewModelContext(context);
                            // The point cache takes in the message on every run, before the
                            // rebuild-or-update choice.
                            modelContext.PointCache().HandelModelChanged(message);

                            // The non-short-circuit | evaluates NeedNewTree even when cancelled is
                            // true. Example: cancelled false and NeedNewTree false take the
                            // UpdateTrees path.
                            if (cancelled | treeBuilder.NeedNewTree(message))
                            {
                                treeBuilder.CreateTrees(modelContext, newCancellationTokenSource.Token);
                            }
                            else
                            {
                                UpdateTrees(treeBuilder, modelContext, newCancellationTokenSource.Token, message);
                            }
                        }, $"Create or update {message.Reload} trees", Logger, LogLevel.Info);
                    }

                    // The field holds the task returned by ContinueWithErrorLogging, so CancelTask
                    // checks that task's status. If the token is cancelled before the action
                    // starts, Task.Run never runs it.
                    this.task = ((Task)Task.Run(action, newCancellationTokenSource.Token)).ContinueWithErrorLogging();
                    this.cancellationTokenSource = newCancellationTokenSource;
                }
            }
            finally
            {
                if (entered)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        public void StartCreateOrUpdateTask(TreeBuilderBase treeBuilder, TreeBuilderRefreshEventArgs args)
        {
            bool cancelled = this.CancelTask();

            bool entered = false;
            object @lock = this.syncRoot;

            try
            {
                Monitor.Enter(@lock, ref entered);

                var newCancellationTokenSource = new CancellationTokenSource();

                void action()
                {
                    Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() =>
                    {
                        var context = this.documentContextManager.GetProjectDocumentContext();
                        var modelContext = DomainItemViewModelContextProvider.Instance.GetViewModelContext(context);

                        // Unlike the message overload, NeedNewTree is not consulted, so only a
                        // cancelled predecessor forces a full rebuild.
                        if (cancelled)
                        {
                            treeBuilder.CreateTrees(modelContext, newCancellationTokenSource.Token);
                        }
                        else
                        {
                            UpdateTrees(treeBuilder, modelContext, newCancellationTokenSource.Token, args);
                        }
                    }, $"Create or update {nameof(TreeBuilderRefreshEventArgs)} trees", Logger, LogLevel.Info);
                }

                if (this.task == null)
                {
                    this.task = ((Task)Task.Run(action, newCancellationTokenSource.Token)).ContinueWithErrorLogging();
                    this.cancellationTokenSource = newCancellationTokenSource;
                }
            }
            finally
            {
                if (entered)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        public void WaitForExit()
        {
            Task task;
            CancellationTokenSource cancellationTokenSource;

            bool entered = false;
            object @lock = this.syncRoot;

            try
            {
                Monitor.Enter(@lock, ref entered);

                // The pair is cleared under the lock, so a concurrent Start call sees no task and
                // may begin a new one while this one is waited on.
                task = this.task;
                cancellationTokenSource = this.cancellationTokenSource;

                this.task = null;
                this.cancellationTokenSource = null;
            }
            finally
            {
                if (entered)
                {
                    Monitor.Exit(@lock);
                }
            }

            // No cancel is requested, so the task runs to its end. On the UI thread blocking is
            // false and WaitForTask awaits inside async void, so this returns before the task
            // finishes. On other threads it blocks.
            TreeBuilderTaskManager.WaitForTask(task, cancellationTokenSource, blocking: !Execute.CheckAccess());
        }

        /// <summary>
        /// Starts each action as a long-running task on the current scheduler with the shared
        /// token, then blocks until all end. Cancellations are ignored and other failures are
        /// logged as errors but not rethrown. An empty array returns at once.
        /// </summary>
        internal static void RunTasks(CancellationToken cancellationToken, params Action[] actions)
        {
            var tasks = new Task[actions.Length];

            for (int i = 0; i < actions.Length; i++)
            {
                tasks[i] = Task.Factory.StartNew(actions[i], cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Current);
            }

            try
            {
                Task.WaitAll(tasks);
            }
            catch (AggregateException ex)
            {
                foreach (var ex1 in ex.InnerExceptions)
                {
                    if (ex1 is OperationCanceledException)
                    {
                        continue;
                    }

                    TreeBuilderTaskManager.Logger.Error(ex1);
                }
            }
        }

        /// <summary>
        /// Because it is async void, callers cannot await it or see its exceptions, so it logs them
        /// itself at debug level and ignores cancellation. With cancel true it signals the token
        /// before waiting. A null task does nothing.
        /// </summary>
        private static async void WaitForTask(Task t, CancellationTokenSource cancellationTokenSource, bool cancel = default, bool blocking = default)
        {
            if (t == null)
            {
                return;
            }

            try
            {
                if (cancel)
                {
                    cancellationTokenSource?.Cancel();
                }

                if (blocking)
                {
                    // Wait wraps failures in AggregateException, whereas await rethrows the inner
                    // exception directly, which is why both catch blocks exist.
                    t.Wait();
                }
                else
                {
                    await t;
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (AggregateException ex)
            {
                foreach (var ex1 in ex.InnerExceptions)
                {
                    if (ex1 is OperationCanceledException)
                    {
                        continue;
                    }

                    TreeBuilderTaskManager.Logger.Debug(ex);
                }
            }
            catch (Exception ex)
            {
                TreeBuilderTaskManager.Logger.Debug(ex);
            }
        }

        private static void UpdateTrees(TreeBuilderBase treeBuilder, DomainItemViewModelContext context, CancellationToken cancellationToken, object eventArgs)
        {
            // The cast throws InvalidCastException for an argument that is not an EventArgs.
            treeBuilder.UpdateTrees(context, cancellationToken, (EventArgs)eventArgs);
        }

        /// <summary>
        /// Detaches the stored task and returns true only when a still-running cancellable task was
        /// signalled. No stored task returns false, and a clear task with a null token source also
        /// returns false after being awaited in the background.
        /// </summary>
        private bool CancelTask()
        {
            Task task;
            CancellationTokenSource cancellationTokenSource;

            bool entered = false;
            object @lock = this.syncRoot;

            try
            {
                Monitor.Enter(@lock, ref entered);

                task = this.task;
                cancellationTokenSource = this.cancellationTokenSource;

                this.task = null;
                this.cancellationTokenSource = null;
            }
            finally
            {
                if (entered)
                {
                    Monitor.Exit(@lock);
                }
            }

            if (task == null)
            {
                return false;
            }

            if (cancellationTokenSource == null)
            {
                TreeBuilderTaskManager.WaitForTask(task, cancellationTokenSource);
                return false;
            }

            CancellationToken cancellationToken = cancellationTokenSource.Token;

            if (cancellationToken.CanBeCanceled)
            {
                var status = task.Status;

                // A task that has already finished is not counted as cancelled, so the next run
                // can update the trees instead of rebuilding them.
                if (status == TaskStatus.RanToCompletion || status == TaskStatus.Faulted || status == TaskStatus.Canceled)
                {
                    return false;
                }

                // Signals the token, then awaits without blocking, so this returns true before the
                // old task has stopped.
                TreeBuilderTaskManager.WaitForTask(task, cancellationTokenSource, cancel: true);
                return true;
            }

            return false;
        }

        #endregion

    }
}
