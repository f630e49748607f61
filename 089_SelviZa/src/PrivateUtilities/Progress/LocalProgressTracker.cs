/*
 * Wraps an optional IAlgorithmProgress and forwards every call to it, doing nothing, or returning
 * false or 0.0, when it was built with null. It also counts partition pushes minus pops made
 * through it, so PopAllPartitions can close just the partitions this wrapper still has open on the
 * inner tracker. For example, push, push, pop leaves a count of 1, and PopAllPartitions then pops
 * once more.
 */
using System;

namespace SelviZa.PrivateUtilities.Progress
{
    public class LocalProgressTracker : IAlgorithmProgress
    {
        IAlgorithmProgress _internalProgress;
        /// <summary>
        /// Net pushes minus pops forwarded through this wrapper; it only moves when the inner
        /// tracker is non-null.
        /// </summary>
        int _numNotifications = 0;
        public LocalProgressTracker(IAlgorithmProgress internalProgress)
        {
            _internalProgress = internalProgress;
        }

        public void Log(string msg)
        {
            if (null != _internalProgress)
                _internalProgress.Log(msg);
        }

        public void PushPartition(double fractionCovered, long partitionCounts, string partitionName)
        {
            if (null != _internalProgress)
            {
                // The count is raised in finally, so it still changes when the inner push throws.
                try
                {
                    _internalProgress.PushPartition(fractionCovered, partitionCounts, partitionName);
                }
                finally
                {
                    _numNotifications++;
                }
            }
        }

        public void PushPartition(double fractionCovered, string partitionName)
        {
            if (null != _internalProgress)
            {
                try
                {
                    _internalProgress.PushPartition(fractionCovered, partitionName);
                }
                finally
                {
                    _numNotifications++;
                }
            }
        }

        public void PopPartition()
        {
            if (null != _internalProgress)
            {
                try
                {
                    _internalProgress.PopPartition();
                }
                finally
                {
                    // Can fall below zero if more pops than pushes pass through; PopAllPartitions
                    // then does nothing.
                    _numNotifications--;
                }
            }
        }

        public void IncrementCount()
        {
            if (null != _internalProgress)
            {
                _internalProgress.IncrementCount();
            }
        }

        public void IncrementCount(long numberOfTicks)
        {
            if (null != _internalProgress)
            {
                _internalProgress.IncrementCount(numberOfTicks);
            }
        }

        public void SetRemainingCountInPartition(long remainingTicks)
        {
            if (null != _internalProgress)
            {
                _internalProgress.SetRemainingCountInPartition(remainingTicks);
            }
        }

        public bool BlockUntilSignificantChange(double fractionSignificant, int timeoutInMilliseconds)
        {
            // Returns false at once instead of waiting out the timeout.
            if (null == _internalProgress)
                return false;

            return _internalProgress.BlockUntilSignificantChange(fractionSignificant, timeoutInMilliseconds);
        }

        public double CurrentFractionDone
        {
            get
            {
                if (null == _internalProgress)
                    return 0.0;

                return _internalProgress.CurrentFractionDone;
            }
        }

        /// <summary>
        /// Needs no null check: the count only rises above zero when _internalProgress is non-null.
        /// Three pushes and one pop give two inner pops here, leaving the count at 0.
        /// </summary>
        public void PopAllPartitions()
        {
            while (true)
            {
                if (_numNotifications <= 0)
                    break;

                _internalProgress.PopPartition();
                --_numNotifications;
            }
        }
    }
}
