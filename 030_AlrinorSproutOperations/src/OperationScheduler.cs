/*
 * Runs operations one at a time on a dedicated background thread that takes requests from a
 * blocking queue, while the internal Execute overload runs a request at once on the caller's
 * thread. In Execute mode a request goes through reset, prepare, feedback checks, execute,
 * finalize and post-update stages, and any stage that leaves the operation Canceled ends the run
 * with a cancelled event. Undo and Redo instead revert or replay a stored changelist after asking
 * the feedback sources. On success the changed entities are collected, widened with dependents and
 * reported; on failure the unit's changes may be reverted and the operation is marked Failed.
 * Shutdown cancels a token, the loop then stops accepting items, runs the ones still queued and
 * exits, and WaitForEmptyQueue blocks on an event that scheduling resets and the loop sets when
 * the queue runs dry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Schedules and executes <see cref="Operation"/>s in the background.
    /// </summary>
    public sealed class OperationScheduler
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Stamps the modification time on an entity, casting both arguments;
        /// FireOperationSucceededEvent uses it once for each new, not read-only entity.
        /// </summary>
        private static readonly Action<Object, Object> SetLastModified = (source, lastModified) => ((Entity)source).SetLastModified((DateTime)lastModified);
        /// <summary>
        /// Token of cancellationTokenSource, taken once in the constructor; cancelling it is the
        /// signal that makes OperationLoop stop accepting work and drain the queue.
        /// </summary>
        private readonly CancellationToken cancellationToken;
        private readonly CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Feedback sources are held weakly, so registering one does not keep it alive; dead
        /// entries are removed by the unregister methods and when Execute meets them. Every access
        /// goes through a lock on this list, because the operations thread reads it while callers
        /// register or unregister.
        /// </summary>
        private readonly List<Alrinor.Sprout.Utility.WeakReference<IFeedbackSource>> feedbackSources;
        private readonly Thread operationsThread;
        /// <summary>
        /// Created signalled, so WaitForEmptyQueue returns at once while nothing has been
        /// scheduled; Schedule resets it and OperationLoop sets it again once the queue is empty.
        /// </summary>
        private readonly ManualResetEventSlim queueEmptyEvent;
        /// <summary>
        /// A BlockingCollection built without an explicit collection is backed by a
        /// ConcurrentQueue, so items are taken in the order they were scheduled.
        /// </summary>
        private readonly BlockingCollection<ScheduledItem> scheduledItems;
        /// <summary>
        /// Set only at the very end of Shutdown, after the thread has been joined and every
        /// disposable has been disposed; ThrowIfShutdown and Shutdown both check it.
        /// </summary>
        private bool isShutdown;

        /// <summary>
        /// The operations thread is started right away, so queued items are served from
        /// construction until Shutdown.
        /// </summary>
        internal OperationScheduler()
        {
            cancellationTokenSource = new CancellationTokenSource();
            feedbackSources = new List<Alrinor.Sprout.Utility.WeakReference<IFeedbackSource>>();
            queueEmptyEvent = new ManualResetEventSlim(true);
            scheduledItems = new BlockingCollection<ScheduledItem>();

            cancellationToken = cancellationTokenSource.Token;

            // One dedicated thread runs every queued item, so scheduled operations never overlap
            // with one another.
            operationsThread = new Thread(OperationLoop) { Name = "Operation" };
            // As a background thread it does not keep the process alive if Shutdown is never
            // called.
            operationsThread.IsBackground = true;
            operationsThread.Start();
        }

        /// <summary>
        /// Occurs after an Operation-Feedback-Loop iteration was cancelled.
        /// </summary>
        public event EventHandler<OperationCancelledEventArgs> OperationCancelled = delegate { };

        /// <summary>
        /// Occurs before before an Operation-Feedback-Loop iteration is going to get executed.
        /// </summary>
        public event EventHandler<OperationExecutingEventArgs> OperationExecuting = delegate { };

        /// <summary>
        /// Occurs after an Operation-Feedback-Loop iteration is executed.
        /// </summary>
        public event EventHandler<OperationExecutedEventArgs> OperationExecuted = delegate { };

        /// <summary>
        /// Occurs after an Operation-Feedback-Loop iteration has failed.
        /// </summary>
        public event EventHandler<OperationFailedEventArgs> OperationFailed = delegate { };

        /// <summary>
        /// Occurs after an Operation has reached its End-of-Life (EOL).
        /// </summary>
        public event EventHandler<OperationFinalizedEventArgs> OperationFinalized = delegate { };

        /// <summary>
        /// Occurs before an Operation will reach its End-of-Life (EOL).
        /// </summary>
        public event EventHandler<OperationFinalizingEventArgs> OperationFinalizing = delegate { };

        /// <summary>
        /// Occurs after an Operation has been executed in post-updating mode.
        /// </summary>
        public event EventHandler<OperationPostUpdatedEventArgs> OperationPostUpdated = delegate { };

        /// <summary>
        /// Occurs before an Operation gets executed in post-updating mode.
        /// </summary>
        public event EventHandler<OperationPostUpdatingEventArgs> OperationPostUpdating = delegate { };

        /// <summary>
        /// Is fired after Operation has been prepared.
        /// </summary>
        public event EventHandler<OperationPreparedEventArgs> OperationPrepared = delegate { };

        /// <summary>
        /// Is fired before Operation is being prepared.
        /// </summary>
        public event EventHandler<OperationPreparingEventArgs> OperationPreparing = delegate { };

        /// <summary>
        /// Occurs after some kind of executing progress.
        /// </summary>
        public event EventHandler<OperationProgressEventArgs> OperationProgress = delegate { };

        /// <summary>
        /// Occurs whenever an Operation has been executed successfully.
        /// </summary>
        public event EventHandler<OperationSucceededEventArgs> OperationSucceeded = delegate { };

        /// <summary>
        /// Registers an <see cref="IFeedbackSource"/>.
        /// </summary>
        /// <param name="feedbackSource">The feedback source.</param>
        public void RegisterFeedbackSource(IFeedbackSource feedbackSource)
        {
            // A null source is rejected. The same instance may be added more than once, because
            // Add does not check for duplicates.
            if (feedbackSource == null)
            {
                throw new ArgumentNullException(nameof(feedbackSource));
            }

            // The lock guards the list against Execute, which reads a copy of it and removes dead
            // entries from the operations thread.
            lock (feedbackSources)
            {
                feedbackSources.Add(Alrinor.Sprout.Utility.WeakReference<IFeedbackSource>.Create(feedbackSource));
            }
        }

        /// <summary>
        /// Shuts down the scheduler.
        /// Operations that are still in the queue are executed before the scheduler stops.
        /// </summary>
        /// <remarks>
        /// Ensure you call this when you are finished using OperationScheduler.
        /// </remarks>
        public void Shutdown()
        {
            // A second call returns at once, so calling Shutdown more than once is harmless.
            if (isShutdown)
            {
                return;
            }

            // Cancelling makes OperationLoop call CompleteAdding and then run every item still
            // queued; Join waits for that, so Shutdown blocks until those operations are done.
            cancellationTokenSource.Cancel();
            operationsThread.Join();

            // Disposal comes after Join, so the loop can no longer touch the token source, the
            // queue or the event. From this point WaitForEmptyQueue would throw
            // ObjectDisposedException.
            cancellationTokenSource.Dispose();
            scheduledItems.Dispose();
            queueEmptyEvent.Dispose();

            // Between Cancel and this line ThrowIfShutdown still passes; once the loop has called
            // CompleteAdding, BlockingCollection.Add throws InvalidOperationException instead.
            isShutdown = true;
        }

        /// <summary>
        /// Unregisters the specified <see cref="IFeedbackSource"/>.
        /// </summary>
        /// <param name="feedbackSource">The feedback source.</param>
        public void UnregisterFeedbackSource(IFeedbackSource feedbackSource)
        {
            // Drops every entry whose target is this instance (reference comparison, so duplicate
            // registrations all go) and prunes any dead references while it is at it.
            lock (feedbackSources)
            {
                feedbackSources.RemoveAll(r => !r.IsAlive || r.Target == feedbackSource);
            }
        }

        /// <summary>
        /// Unregisters a <see cref="IFeedbackSource"/> of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="IFeedbackSource"/>.</typeparam>
        public void UnregisterFeedbackSource<T>()
            where T : IFeedbackSource
        {
            lock (feedbackSources)
            {
                // Removes all live sources that are T or derive from it, plus dead references;
                // sources of other types stay registered.
                feedbackSources.RemoveAll(r => !r.IsAlive || r.Target is T);
            }
        }

        /// <summary>
        /// A blocking method that waits until the Queue is processed.
        /// </summary>
        public void WaitForEmptyQueue()
        {
            // Waits until the loop has finished an item and found the queue empty. Operations run
            // through the internal Execute overload never touch this event, so they are not waited
            // for.
            queueEmptyEvent.Wait();
        }

        /// <summary>
        /// Checks the arguments the same way Schedule does, then runs the request on the calling
        /// thread without queueing it. Nothing here serializes it with the operations thread, and
        /// it neither resets nor sets queueEmptyEvent.
        /// </summary>
        internal void Execute(OperationMode mode, ICatalogOperationUnitProvider operationUnitProvider, Operation operation, Byte[] changelist, Func<OperationUnit, Operation, IAuditLogEntry> createAuditLogEntry, Action<Operation> notification, OperationNotificationOptions notificationOptions)
        {
            ThrowIfShutdown();

            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(nameof(operationUnitProvider));
            }
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }
            // Undefined is rejected here; the private Execute throws for any other mode value it
            // does not handle.
            if (mode == OperationMode.Undefined)
            {
                throw new ArgumentException("Operation mode is invalid.", nameof(mode));
            }
            // Undo and Redo are accepted only when the operation itself allows them.
            if (mode == OperationMode.Undo && !operation.CanUndo)
            {
                throw new NotSupportedException("Given Operation cannot be undone.");
            }
            if (mode == OperationMode.Redo && !operation.CanRedo)
            {
                throw new NotSupportedException("Given Operation cannot be redone.");
            }
            // An operation that failed before, or that still holds an exception without Failed
            // state, cannot be run again; the private Execute sets both on failure.
            if (operation.State == OperationState.Failed)
            {
                throw new InvalidOperationException("Given operation has been used before and failed upon last execution.", operation.Exception);
            }
            if (operation.Exception != null)
            {
                throw new InvalidOperationException("Given operation has been used before and failed upon last execution.", operation.Exception);
            }

            // Bundles the arguments so that both entry points hand the private Execute the same
            // shape of request.
            var item = new ScheduledItem
            {
                Operation = operation,
                Changelist = changelist,
                CreateAuditLogEntry = createAuditLogEntry,
                Notifyee = notification,
                NotificationOptions = notificationOptions,
                Catalog = operationUnitProvider,
                Mode = mode,
            };

            Execute(item);
        }

        /// <summary>
        /// Shorthand for a plain execution with no changelist, no audit-log factory and no
        /// notification.
        /// </summary>
        internal void Schedule(ICatalogOperationUnitProvider operationUnitProvider, Operation operation)
        {
            Schedule(OperationMode.Execute, operationUnitProvider, operation, null, null, null, OperationNotificationOptions.None);
        }

        /// <summary>
        /// Execute mode with a completion callback; the callback is invoked through
        /// ScheduledItem.TryNotify after the run, whatever its outcome.
        /// </summary>
        internal void Schedule(ICatalogOperationUnitProvider operationUnitProvider, Operation operation, Action<Operation> notification, OperationNotificationOptions notificationOptions)
        {
            Schedule(OperationMode.Execute, operationUnitProvider, operation, null, null, notification, notificationOptions);
        }

        /// <summary>
        /// Checks the arguments with the same rules as the internal Execute, then queues the
        /// request for the operations thread and returns without waiting.
        /// </summary>
        internal void Schedule(OperationMode mode, ICatalogOperationUnitProvider operationUnitProvider, Operation operation, Byte[] changelist, Func<OperationUnit, Operation, IAuditLogEntry> createAuditLogEntry, Action<Operation> notification, OperationNotificationOptions notificationOptions)
        {
            ThrowIfShutdown();

            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(nameof(operationUnitProvider));
            }
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }
            if (mode == OperationMode.Undefined)
            {
                throw new ArgumentException("Operation mode is invalid.", nameof(mode));
            }
            if (mode == OperationMode.Undo && !operation.CanUndo)
            {
                throw new NotSupportedException("Given Operation cannot be undone.");
            }
            if (mode == OperationMode.Redo && !operation.CanRedo)
            {
                throw new NotSupportedException("Given Operation cannot be redone.");
            }
            if (operation.State == OperationState.Failed)
            {
                throw new InvalidOperationException("Given operation has been used before and failed upon last execution.", operation.Exception);
            }
            if (operation.Exception != null)
            {
                throw new InvalidOperationException("Given operation has been used before and failed upon last execution.", operation.Exception);
            }

            // The reset has to come before Add. If it came after, the loop could finish the item
            // and set the event before this line reset it, and WaitForEmptyQueue would then block
            // with an empty queue.
            queueEmptyEvent.Reset();
            scheduledItems.Add(new ScheduledItem
            {
                Operation = operation,
                Changelist = changelist,
                CreateAuditLogEntry = createAuditLogEntry,
                Notifyee = notification,
                NotificationOptions = notificationOptions,
                Catalog = operationUnitProvider,
                Mode = mode,
            });
        }

        /// <summary>
        /// Runs one request from start to end on the current thread. Cancellation returns early,
        /// errors are turned into a Failed state, and the finally block always notifies the
        /// callback and disposes the operation.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:Do not catch general exception types", Justification = "Fails with exception. Should be fixed by encapsulating 3rd party plugins.")]
        private void Execute(ScheduledItem scheduledItem)
        {
            Logger.Info("Operation execution started.");

            var executionWatch = Stopwatch.StartNew();
            var operation = scheduledItem.Operation;

            // The unit wraps the change tracking begun on the catalog. It is disposed when the
            // using block ends, after the finally block has run.
            using (var operationUnit = new OperationUnit(scheduledItem.Mode, operation, (ITrackingCatalogOperationUnit)scheduledItem.Catalog.BeginChangeTracking()))
            {
                // The total is the TotalProgress of every operation Operation.Flatten yields, plus
                // the live update's TotalProgress. For example, values of 2 and 3 with a live
                // update of 1 give a total of 6.
                var totalProgress = Operation.Flatten(operation).Sum(o => o.TotalProgress) + operationUnit.LiveUpdate.TotalProgress;
                // Captured by the TriggerOperationProgress lambda, so each progress trigger from
                // the operation advances this counter.
                var currentProgress = 0;

                try
                {
                    try
                    {
                        var mode = scheduledItem.Mode;
                        if (mode == OperationMode.Execute)
                        {
                            // The pre-increment makes the first trigger report 1 of the total,
                            // while the call just below reports the starting point of 0.
                            operationUnit.TriggerOperationProgress = o => FireOperationProgressEvent(o, ++currentProgress, totalProgress);
                            FireOperationProgressEvent(scheduledItem.Operation, currentProgress, totalProgress);

                            FireOperationPreparing(operationUnit, scheduledItem);

                            // After each stage the state is checked again. A Canceled operation
                            // ends the run here with a cancelled event; Flush, the audit log and
                            // the succeeded event are all skipped, but the finally block still
                            // runs.
                            Diagnostics.ExecuteAndLogTime(() => operation.DoReset(operationUnit), "Executing operations reseting step", Logger, LogLevel.Debug);

                            if (operation.State == OperationState.Canceled)
                            {
                                FireOperationCancelled(operationUnit, scheduledItem);
                                return;
                            }

                            Diagnostics.ExecuteAndLogTime(() => operation.DoPrepare(operationUnit), "Executing operations preparing step", Logger, LogLevel.Debug);

                            if (operation.State == OperationState.Canceled)
                            {
                                FireOperationCancelled(operationUnit, scheduledItem);
                                return;
                            }

                            FireOperationPrepared(operationUnit, scheduledItem);

                            // Only operations with a context go through the feedback gate between
                            // prepare and execute.
                            var context = operation.Context;
                            if (context != null)
                            {
                                // The stopwatch is paused while ConsiderFeedback and the feedback
                                // sources are asked, so time spent waiting on them is not counted
                                // in the logged durations.
                                executionWatch.Stop();

                                // A negative answer from the context cancels the operation before
                                // any feedback source is asked.
                                if (!context.ConsiderFeedback(operation.State, operationUnit))
                                {
                                    operation.Cancel();
                                    FireOperationCancelled(operationUnit, scheduledItem);
                                    return;
                                }

                                // Iterating a snapshot keeps the lock free while sources are
                                // called, and lets dead entries be removed from the real list
                                // without breaking the enumeration.
                                foreach (var weakFeedbackSource in CopyFeedbackSources())
                                {
                                    var feedbackSource = weakFeedbackSource.Target;
                                    if (feedbackSource == null)
                                    {
                                        // The target has been collected, so its entry is pruned
                                        // and the remaining sources are still asked.
                                        lock (feedbackSources) { feedbackSources.Remove(weakFeedbackSource); }
                                        continue;
                                    }

                                    // The first source that refuses cancels the operation; sources
                                    // after it in the list are not asked.
                                    if (!feedbackSource.ContinueExecution(operation))
                                    {
                                        operation.Cancel();
                                        FireOperationCancelled(operationUnit, scheduledItem);
                                        return;
                                    }
                                }

                                executionWatch.Start();
                            }

                            // Executing and Executed bracket DoExecute; Executed is skipped if
                            // DoExecute leaves the operation Canceled.
                            FireOperationExecuting(operationUnit, scheduledItem);

                            Diagnostics.ExecuteAndLogTime(() => operation.DoExecute(operationUnit), "Executing operations execution step", Logger, LogLevel.Debug);

                            if (operation.State == OperationState.Canceled)
                            {
                                FireOperationCancelled(operationUnit, scheduledItem);
                                return;
                            }

                            FireOperationExecuted(operationUnit, scheduledItem);

                            FireOperationFinalizing(operationUnit, scheduledItem);

                            Diagnostics.ExecuteAndLogTime(() => operation.DoFinalize(operationUnit), "Executing operations finalize step", Logger, LogLevel.Debug);

                            if (operation.State == OperationState.Canceled)
                            {
                                FireOperationCancelled(operationUnit, scheduledItem);
                                return;
                            }

                            FireOperationFinalized(operationUnit, scheduledItem);

                            // After finalize only the context is asked again; the feedback sources
                            // are consulted just once, before execution.
                            if (context != null)
                            {
                                executionWatch.Stop();

                                if (!context.ConsiderFeedback(operation.State, operationUnit))
                                {
                                    operation.Cancel();
                                    FireOperationCancelled(operationUnit, scheduledItem);
                                    return;
                                }

                                executionWatch.Start();
                            }

                            FireOperationPostUpdating(operationUnit, scheduledItem);

                            // Put runs before the live update is flushed, and both run between the
                            // PostUpdating and PostUpdated events.
                            operationUnit.Put();

                            Diagnostics.ExecuteAndLogTime(() => operationUnit.LiveUpdate.Update(), "Flushing change tracker", Logger, LogLevel.Info);

                            FireOperationPostUpdated(operationUnit, scheduledItem);

                            // If the operation triggered fewer steps than announced, one final
                            // event reports total of total so listeners see completion. With a
                            // total of 6 and 4 triggers, it reports 6 of 6.
                            if (currentProgress < totalProgress)
                            {
                                FireOperationProgressEvent(scheduledItem, totalProgress, totalProgress);
                            }
                        }
                        else if (mode == OperationMode.Undo || mode == OperationMode.Redo)
                        {
                            // Undo and Redo skip reset, prepare, finalize and the context check,
                            // and report no progress, because progress events go out only in
                            // Execute mode; only the feedback sources can stop them here.
                            executionWatch.Stop();

                            foreach (var weakFeedbackSource in CopyFeedbackSources())
                            {
                                var feedbackSource = weakFeedbackSource.Target;
                                if (feedbackSource == null)
                                {
                                    lock (feedbackSources) { feedbackSources.Remove(weakFeedbackSource); }
                                    continue;
                                }

                                if (!feedbackSource.ContinueExecution(operation))
                                {
                                    operation.Cancel();
                                    FireOperationCancelled(operationUnit, scheduledItem);
                                    return;
                                }
                            }

                            executionWatch.Start();

                            FireOperationExecuting(operationUnit, scheduledItem);

                            if (mode == OperationMode.Undo)
                            {
                                // Undo reverts the stored changelist and Redo executes it again,
                                // both against the new unit.
                                operationUnit.RevertChangelist(scheduledItem.Changelist);
                            }
                            else
                            {
                                operationUnit.ExecuteChangelist(scheduledItem.Changelist);
                            }
                        }
                        else
                        {
                            // The executing event is still raised before the throw, and the outer
                            // catch then marks the operation Failed.
                            FireOperationExecuting(operationUnit, scheduledItem);
                            throw new InvalidOperationException("Operation mode is not supported.");
                        }

                        // Reached only when no stage cancelled the run; it applies to the Execute
                        // path as well as to Undo and Redo.
                        operationUnit.Flush();

                        // A failing audit-log factory is only logged: auditLogEntry stays null and
                        // the operation still counts as succeeded.
                        IAuditLogEntry auditLogEntry = null;
                        try
                        {
                            // This time excludes any pauses spent waiting on feedback.
                            Logger.Info("Operation preperation done after {0} ms.", executionWatch.ElapsedMilliseconds);

                            if (scheduledItem.CreateAuditLogEntry != null)
                            {
                                auditLogEntry = Diagnostics.ExecuteAndLogTime(() => scheduledItem.CreateAuditLogEntry(operationUnit, operation), "Executing create AuditLog-Entry step", Logger, LogLevel.Info);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Exception during creation of AuditLog-Entry");
                        }

                        // Exceptions from collecting results or from succeeded handlers are logged
                        // here and never reach the outer catch, so they neither revert changes nor
                        // mark the operation Failed. A TargetInvocationException is unwrapped so
                        // the real cause is logged.
                        try
                        {
                            FireOperationSucceededEvent(operationUnit, scheduledItem, auditLogEntry);
                        }
                        catch (TargetInvocationException ex)
                        {
                            Logger.Error(ex.InnerException, "Exception when sending OperationSucceeded event.");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Exception when sending OperationSucceeded event.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Changes are rolled back only in Execute mode and only when the
                        // exception's Source is not "Persistence"; Undo and Redo failures are not
                        // reverted here.
                        if (scheduledItem.Mode == OperationMode.Execute && ex.Source != "Persistence")
                        {
                            try
                            {
                                // Reverts the changelist the unit recorded during this run. If the
                                // revert itself fails, that is logged and the original exception
                                // is still recorded below.
                                operationUnit.RevertChangelist(operationUnit.Changelist);
                            }
                            catch (Exception revertException)
                            {
                                Logger.Error(revertException, "Reverting the changes of operation {0} failed.", operation.GetType());
                            }
                        }

                        Logger.Error(ex, "Execution in mode {0} failed for operation {1}.", scheduledItem.Mode, operation.GetType());
                        // Both values are set before the failed event is raised, and together they
                        // make Schedule and Execute refuse this operation afterwards.
                        operation.Exception = ex;
                        operation.State = OperationState.Failed;
                        FireOperationFailed(operationUnit, scheduledItem);
                    }
                }
                finally
                {
                    // This runs on every path, including early returns for cancellation. The
                    // callback is notified before the operation is disposed, so it still sees an
                    // undisposed operation.
                    scheduledItem.TryNotify();
                    operation.Dispose();
                    executionWatch.Stop();
                    Logger.Info("Operation execution finished after {0} ms.", executionWatch.ElapsedMilliseconds);
                }
            }
        }

        private void FireOperationCancelled(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            // Invoking the multicast event stops at the first handler that throws; the exception
            // is logged so it cannot change the outcome of the operation.
            try
            {
                OperationCancelled(this, new OperationCancelledEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationCancelled event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }

            // Resets listeners to 0 of 0; this has an effect only in Execute mode.
            FireOperationProgressEvent(scheduledItem, 0, 0);
        }

        private void FireOperationExecuted(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            // Like the other Fire methods, this logs handler exceptions and swallows them, so a
            // faulty subscriber cannot cancel or fail the run.
            try
            {
                OperationExecuted(this, new OperationExecutedEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationExecuted event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }
        }

        private void FireOperationExecuting(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationExecuting(this, new OperationExecutingEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationExecuting event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, scheduledItem.Operation.State, scheduledItem.Mode);
            }
        }

        private void FireOperationFailed(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationFailed(this, new OperationFailedEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationFailed event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }

            // A failed run also resets progress to 0 of 0, but only in Execute mode.
            FireOperationProgressEvent(scheduledItem, 0, 0);
        }

        private void FireOperationFinalized(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationFinalized(this, new OperationFinalizedEventArgs(operationUnit, scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationFinalized event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, scheduledItem.Operation.State, scheduledItem.Mode);
            }
        }

        private void FireOperationFinalizing(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationFinalizing(this, new OperationFinalizingEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationFinalizing event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }
        }

        private void FireOperationPostUpdating(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationPostUpdating(this, new OperationPostUpdatingEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationPostUpdating event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }
        }

        private void FireOperationPostUpdated(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationPostUpdated(this, new OperationPostUpdatedEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationPostUpdated event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }
        }

        private void FireOperationPrepared(OperationUnit operationUnit, ScheduledItem scheduledItem)
        {
            try
            {
                OperationPrepared(this, new OperationPreparedEventArgs(operationUnit, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationPrepared event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }
        }

        private void FireOperationPreparing(OperationUnit operationViewModel, ScheduledItem scheduledItem)
        {
            try
            {
                OperationPreparing(this, new OperationPreparingEventArgs(operationViewModel, (Operation)scheduledItem.Operation, scheduledItem.Mode));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationPreparing event, for operation : {0}, with state {1} and mode {2}.", scheduledItem.Operation, ((Operation)scheduledItem.Operation).State, scheduledItem.Mode);
            }
        }

        private void FireOperationProgressEvent(ScheduledItem scheduledItem, Int32 currentProgress, Int32 totalProgress)
        {
            // Progress is reported only for Execute mode, which is why Undo and Redo, as well as
            // their cancel and fail paths, raise no progress events.
            if (scheduledItem.Mode != OperationMode.Execute)
            {
                return;
            }

            FireOperationProgressEvent(scheduledItem.Operation, currentProgress, totalProgress);
        }

        private void FireOperationProgressEvent(Operation operation, Int32 currentProgress, Int32 totalProgress)
        {
            // Handler exceptions are logged here; they do not reach the progress lambda or the
            // stages that raised the event.
            try
            {
                OperationProgress(this, new OperationProgressEventArgs(operation, currentProgress, totalProgress));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception when sending OperationProgress event on the operation.");
            }
        }

        /// <summary>
        /// Builds the new, modified and removed sets, adds to the modified set the entities that
        /// depend on changed points, lines, areas and measurements, and freezes them all before
        /// raising the event. Exceptions here are not caught locally; the caller logs them.
        /// </summary>
        private void FireOperationSucceededEvent(OperationUnit operationUnit, ScheduledItem scheduledItem, IAuditLogEntry auditLogEntry)
        {
            EntitySet<Entity> newEntities = null;
            EntitySet<Entity> modifiedEntities = null;
            EntitySet<Entity> removedEntities = null;

            Diagnostics.ExecuteAndLogTime(() =>
            {
                // Blob entities are left out of all three reported sets.
                Func<Entity, bool> isNoBlob = e => !(e is Blob);

                modifiedEntities = operationUnit.ModifiedEntities.Where(isNoBlob).ToEntitySet();

                // One timestamp is taken for all new entities, so they carry the same modification
                // time.
                var now = DateTime.Now;
                newEntities = new EntitySet<Entity>();
                foreach (var e in operationUnit.NewEntities.Where(isNoBlob))
                {
                    // Read-only entities are not stamped, but they are still reported as new.
                    if (!e.IsReadOnly())
                    {
                        SetLastModified(e, now);
                    }

                    newEntities.Add(e);
                }

                removedEntities = operationUnit.RemovedEntities.Where(isNoBlob).ToEntitySet();

                // Uses the operation's own query cache when it has one; otherwise a cache is built
                // over the unit.
                QueryCache queryCache = scheduledItem.Operation.QueryCache ?? new QueryCache(operationUnit);

                // This flag is computed once and is also used below to decide whether measurements
                // must be refreshed.
                var hasTechnicalPointsModifiedOrRemoved = modifiedEntities.Any(e => e is ITechnicalPoint) || removedEntities.Any(e => e is ITechnicalPoint);
                if (hasTechnicalPointsModifiedOrRemoved)
                {
                    // Features and GNSS chains that depend on the changed points must be updated as well.
                    var dependentEntities = new EntitySet<Entity>();
                    foreach (var technicalPoint in modifiedEntities.Concat(removedEntities).OfType<ITechnicalPoint>())
                    {
                        // Adds the features that reference the point and the GNSS chains reached
                        // through its setups, leaving out any entity the unit removed.
                        dependentEntities.AddRange(queryCache.TechnicalPointToFeature[technicalPoint].Where(f => !operationUnit.IsRemovedEntity(f)));
                        dependentEntities.AddRange(queryCache.TechnicalPointToSetup[technicalPoint].SelectMany(s => queryCache.SetupToGNSSChain[s]).Where(c => !operationUnit.IsRemovedEntity(c)));
                    }

                    // Dependents are fetched through the unit and merged into the modified set, so
                    // existing entries are updated rather than duplicated.
                    modifiedEntities.AddOrUpdateRange(operationUnit.GetMany(dependentEntities));
                }

                // Changed or removed lines and areas make the surfaces built from them count as
                // modified.
                Func<Entity, bool> isLineOrArea = e => e is ILine || e is IArea;
                if (modifiedEntities.Any(isLineOrArea) || removedEntities.Any(isLineOrArea))
                {
                    var modifiedFeatures = new EntitySet<FeatureEntity>();
                    foreach (var e in modifiedEntities.Concat(removedEntities).Where(isLineOrArea))
                    {
                        var line = e as ILine;
                        if (line != null)
                        {
                            // The ILine test comes first and ends the iteration, so an entity that
                            // is both a line and an area is only looked up as a line.
                            modifiedFeatures.AddRange(queryCache.LineToSurface[line].Where(s => !operationUnit.IsRemovedEntity(s)));
                            continue;
                        }

                        var area = e as IArea;
                        if (area != null)
                        {
                            modifiedFeatures.AddRange(queryCache.AreaToSurface[area].Where(s => !operationUnit.IsRemovedEntity(s)));
                        }
                    }

                    // The surfaces found through lines and areas are fetched through the unit and
                    // merged in the same way as the point dependents.
                    modifiedEntities.AddOrUpdateRange(operationUnit.GetMany(modifiedFeatures));
                }

                // Modified measurements are fetched again when points changed, when a
                // measurement's Code or Position changed, or when a setup's Orientation changed.
                if (modifiedEntities.Any(e => e is IMeasurement))
                {
                    var hasModifiedMeasurements = hasTechnicalPointsModifiedOrRemoved
                        || Operation.GetModifiedPropertiesForType<MeasurementEntity>(scheduledItem.Operation).Any(p => string.Equals(p.Property.Name, "Code") || string.Equals(p.Property.Name, "Position"))
                        || Operation.GetModifiedPropertiesForType<SetupEntity>(scheduledItem.Operation).Any(p => string.Equals(p.Property.Name, "Orientation"));

                    if (hasModifiedMeasurements)
                    {
                        // Only MeasurementEntity instances already in the modified set are fetched
                        // again; no new measurements are added here.
                        var modifiedMeasurements = modifiedEntities.OfType<MeasurementEntity>().ToEntitySet();
                        modifiedEntities.AddOrUpdateRange(operationUnit.GetMany(modifiedMeasurements));
                    }
                }

                // Every collected entity is marked read-only only after the timestamps were set
                // above, and before subscribers receive the sets.
                newEntities.ForEach(e => e.MakeReadOnly());
                modifiedEntities.ForEach(e => e.MakeReadOnly());
                removedEntities.ForEach(e => e.MakeReadOnly());

            }, "Collecting results ", Logger, LogLevel.Info);

            // The succeeded event is raised on the thread running Execute, and it is timed apart
            // from the collection step.
            Diagnostics.ExecuteAndLogTime(() => OperationSucceeded(this, new OperationSucceededEventArgs(operationUnit, scheduledItem.Operation, scheduledItem.Mode, auditLogEntry, newEntities, modifiedEntities, removedEntities)), "Sending OperationSucceeded event", Logger, LogLevel.Info);
        }

        /// <summary>
        /// Body of the operations thread. It runs until the queue is both closed for adding and
        /// empty.
        /// </summary>
        private void OperationLoop()
        {
            try
            {
                Logger.Info("OperationLoop was properly started.");

                while (!scheduledItems.IsCompleted)
                {
                    CancellationToken cancellationToken = this.cancellationToken;
                    ScheduledItem scheduledItem;

                    // After cancellation the first pass closes the queue and loops again; later
                    // passes take the remaining items without a token. For example, with two items
                    // queued at Shutdown, the loop closes the queue, runs both items, then sees
                    // IsCompleted and exits.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        if (!scheduledItems.IsAddingCompleted)
                        {
                            scheduledItems.CompleteAdding();
                            continue;
                        }

                        scheduledItem = scheduledItems.Take();
                    }
                    else if (scheduledItems.IsAddingCompleted)
                    {
                        // The queue is already closed here, so Take needs no token; the loop
                        // condition ensures an item is left.
                        scheduledItem = scheduledItems.Take();
                    }
                    else
                    {
                        try
                        {
                            // Blocks until an item arrives or the token is cancelled; a cancel
                            // throws OperationCanceledException and the loop goes round again into
                            // the shutdown branch.
                            scheduledItem = scheduledItems.Take(cancellationToken);
                        }
                        catch (OperationCanceledException)
                        {
                            continue;
                        }
                    }

                    try
                    {
                        try
                        {
                            // Execute handles most errors itself. Anything that still escapes, for
                            // example from opening or disposing the unit, is dropped so that one
                            // item cannot stop the loop.
                            Execute(scheduledItem);
                        }
                        catch
                        {
                            // Does not matter. we only need to know when to pause, wait or stop
                        }
                    }
                    finally
                    {
                        // The event is set only when nothing is waiting, so items scheduled while
                        // this one ran keep WaitForEmptyQueue blocked.
                        if (scheduledItems.Count == 0)
                        {
                            queueEmptyEvent.Set();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Capturing keeps the original stack trace for the rethrow after logging; nothing
                // else on this thread catches it.
                var exceptionDispatchInfo = ExceptionDispatchInfo.Capture(ex);
                Logger.Error(ex, "Error in OperationLoop.");
                exceptionDispatchInfo.Throw();
            }

            Logger.Info("OperationLoop was exited.");
        }

        /// <summary>
        /// Guards the public entry points once Shutdown has finished.
        /// </summary>
        private void ThrowIfShutdown()
        {
            if (isShutdown)
            {
                throw new InvalidOperationException("OperationScheduler has been shut down.");
            }
        }

        /// <summary>
        /// Returns a copy made under the lock, so callers can iterate without holding it.
        /// </summary>
        private List<Alrinor.Sprout.Utility.WeakReference<IFeedbackSource>> CopyFeedbackSources()
        {
            lock (feedbackSources)
            {
                return feedbackSources.ToList();
            }
        }

        /// <summary>
        /// Carries one request, consisting of its operation, mode, catalog, optional changelist,
        /// audit-log factory and callback, from Schedule or Execute to the private Execute.
        /// </summary>
        private sealed class ScheduledItem
        {
            private ICatalogOperationUnitProvider catalog;
            private Byte[] changelist;
            private Func<OperationUnit, Operation, IAuditLogEntry> createAuditLogEntry;
            private OperationMode mode;
            private OperationNotificationOptions notificationOptions;
            private Action<Operation> notifyee;
            private Operation operation;

            internal ICatalogOperationUnitProvider Catalog
            {
                get
                {
                    return catalog;
                }
                set
                {
                    catalog = value;
                }
            }

            internal Byte[] Changelist
            {
                get
                {
                    return changelist;
                }
                set
                {
                    changelist = value;
                }
            }

            internal Func<OperationUnit, Operation, IAuditLogEntry> CreateAuditLogEntry
            {
                get
                {
                    return createAuditLogEntry;
                }
                set
                {
                    createAuditLogEntry = value;
                }
            }

            internal OperationMode Mode
            {
                get
                {
                    return mode;
                }
                set
                {
                    mode = value;
                }
            }

            internal OperationNotificationOptions NotificationOptions
            {
                get
                {
                    return notificationOptions;
                }
                set
                {
                    notificationOptions = value;
                }
            }

            internal Action<Operation> Notifyee
            {
                get
                {
                    return notifyee;
                }
                set
                {
                    notifyee = value;
                }
            }

            internal Operation Operation
            {
                get
                {
                    return operation;
                }
                set
                {
                    operation = value;
                }
            }

            [SuppressMessage("Microsoft.Design", "CA1031:Do not catch general exception types", Justification = "Error is passed through.")]
            internal void TryNotify()
            {
                try
                {
                    Operation.Notify(Operation, Notifyee, NotificationOptions);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Exception when sending the notification for operation : {0}, with state : {1} and mode {2}.", Operation, ((Operation)Operation).State, Mode);
                }
            }
        }
    }
}
