/*
 * Builds the child nodes of a time-series point result node in the inspector tree, one child per
 * technical point paired with its position difference. AddChildren is the entry point: a flag
 * checked before and inside a lock keeps a second load from starting while one is running. It runs
 * LoadChildren either on a pool thread or on the caller's thread, timing it with Info-level
 * logging. LoadChildren reads the kernel result, clears the existing children and appends the new
 * ones. GetTimeSeriesPointKernelResult looks up the kernel result inside a catalog read unit.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// The <see cref="TimeSeriesPointResultGridViewModel"/>-specific <see cref="NodeViewModel"/>.
    /// </summary>
    internal sealed partial class TimeSeriesPointResultNodeViewModel : TimeSeriesNodeViewModel<TimeSeriesPointResultGridViewModel>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>Gets <see cref="Alrinor.Sprout.Dom.Analysis.TimeSeriesPointKernelResult"/>.</summary>
        public TimeSeriesPointKernelResult TimeSeriesPointKernelResult => this.timeSeriesPointKernelResult.Value;

        /// <summary>Thread safe way to call LoadChildren</summary>
        /// <param name="allowAsyncLoading">True allows async loading in case the method is called the first
        /// time.</param>
        internal void AddChildren(bool allowAsyncLoading)
        {
            // This check skips the lock when loading has already started; the flag is checked
            // again inside the lock because another thread may start loading between this check
            // and taking the lock.
            if (this.loadChildrenStarted)
            {
                return;
            }

            lock (this.syncRoot)
            {
                if (this.loadChildrenStarted)
                {
                    return;
                }

                if (allowAsyncLoading)
                {
                    // The task is discarded, so the caller returns at once; exceptions inside
                    // LoadChildren are caught and logged there rather than observed here.
                    _ = Task.Run(
                        () => Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                            this.LoadChildren, Resources.TimeSeriesPointResultNodeViewModel_LoadChildren_Timestamp, Logger, LogLevel.Info));
                    this.loadChildrenStarted = true;
                    return;
                }

                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                    this.LoadChildren, Resources.TimeSeriesPointResultNodeViewModel_LoadChildren_Timestamp, Logger, LogLevel.Info);
                this.loadChildrenStarted = true;
            }
        }

        /// <summary>
        /// Loads child nodes (the technical points with their position differences).
        /// </summary>
        private void LoadChildren()
        {
            // With no value or no point result there is nothing to load, so the flag is cleared
            // and a later call can try again.
            if (this.Value?.TimeSeriesPointResult == null)
            {
                this.loadChildrenStarted = false;
                return;
            }

            try
            {
                // The busy ticket is held for the whole rebuild and is released by the using
                // block, also when an exception is thrown.
                using (var busyTicket = BusyManager.Instance.GetTicket(this.GetType(), Resources.TimeSeriesNodeViewModel_LoadChildren_LoadingChildren))
                {
                    this.Children.Clear(true, false);
                    var timeSeriesPointKernelResult = this.TimeSeriesPointKernelResult;
                    // Children are built only when both lists have the same count, because index i
                    // reads both; for example, 5 points and 4 differences yields no children.
                    if (timeSeriesPointKernelResult is not null
                        && timeSeriesPointKernelResult.TechnicalPoints.Count == timeSeriesPointKernelResult.PositionDifferences.Count)
                    {
                        using var childNodes = new NodeViewModelListAppender(this.Children);
                        childNodes.Clear();
                        for (var i = 0; i < timeSeriesPointKernelResult.TechnicalPoints.Count; i++)
                        {
                            childNodes.Add(
                                new TimeSeriesNodeViewModel<TimeSeriesPointGridViewModel>(
                                    new TimeSeriesPointGridViewModel(
                                        this.context,
                                        timeSeriesPointKernelResult.TechnicalPoints[i],
                                        timeSeriesPointKernelResult.PositionDifferences[i])));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading is logged and not rethrown.
                Logger.Error(ex);
            }
            finally
            {
                // The flag is cleared on every exit, so after a load finishes, the next
                // AddChildren call runs LoadChildren again and rebuilds the children.
                this.loadChildrenStarted = false;
            }
        }

        /// <summary>Gets <see cref="Alrinor.Sprout.Dom.Analysis.TimeSeriesPointKernelResult"/>.</summary>
        private TimeSeriesPointKernelResult GetTimeSeriesPointKernelResult()
        {
            using (var operationUnit = this.context.DocumentContext.Catalog.BeginRead())
            {
                // Returns null when no TimeSeriesPointKernelResult can be read, and LoadChildren
                // checks for that null; the read unit is disposed after the lookup.
                return this.Value.TimeSeriesPointResult.TryGetResult<TimeSeriesPointKernelResult>(operationUnit, out var geometry) ? geometry : null;
            }
        }
    }
}
